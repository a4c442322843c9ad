/*
 * Scope passed to CancelVersionUpdate; the GCloud service cancels its job whatever the value.
 */
namespace Assets.Plugins.PlatformService.VersionUpdate
{
    /// <summary>
    /// 取消范围
    /// </summary>
    public enum VersionUpdateCancelType
    {
        CancelAll,
        UpdateApp,
    }
}
