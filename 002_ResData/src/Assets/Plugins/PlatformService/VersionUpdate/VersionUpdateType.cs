/*
 * Update kind carried in GCloudUpdateInfo.updateType; first extraction is the only kind defined.
 */
namespace Assets.Plugins.PlatformService.VersionUpdate
{
    /// <summary>
    /// 更新类型
    /// </summary>
    public enum VersionUpdateType
    {
        FirstExtract,
    }
}
