/*
 * Stage reported to progress and error callbacks; first-package extraction always reports
 * FindNewVersion.
 */
namespace Assets.Plugins.PlatformService.VersionUpdate
{
    /// <summary>
    /// 更新阶段：找到新版本后开始解压或下载
    /// </summary>
    public enum VersionUpdateState
    {
        StartCheck,
        FindNewVersion,
    }
}
