/*
 * Wraps the settings for StartVersionUpdate; if gcloudUpdateInfo is null, the GCloud service won't
 * start.
 */
namespace Assets.Plugins.PlatformService.VersionUpdate
{
    /// <summary>
    /// 版本更新启动参数
    /// </summary>
    public class StartVersionUpdateParam
    {
        public GCloudUpdateInfo gcloudUpdateInfo;
    }
}
