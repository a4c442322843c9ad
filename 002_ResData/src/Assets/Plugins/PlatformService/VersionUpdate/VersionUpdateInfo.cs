/*
 * New-version flags for OnGetNewVersionInfo; the GCloud service sends a fresh instance, so all
 * three are false.
 */
namespace Assets.Plugins.PlatformService.VersionUpdate
{
    /// <summary>
    /// 新版本信息
    /// </summary>
    public class VersionUpdateInfo
    {
        public bool isAppUpdating;
        public bool isAppDiffUpdating;
        public bool isForcedUpdating;
    }
}
