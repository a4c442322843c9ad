/*
 * Settings for one version update. GCloudVersionUpdateSubService reads only firstExtract from it
 * and refuses to start unless firstExtract is true.
 */
namespace Assets.Plugins.PlatformService.VersionUpdate
{
    /// <summary>
    /// GCloud 更新信息
    /// </summary>
    public class GCloudUpdateInfo
    {
        public VersionUpdateType updateType;
        public string gameUpdateUrl;
        public uint updateChannelId;
        public bool firstExtract;
        public string userDateString;
        public string sourceVersion;
        public string programVersion;

        public static GCloudUpdateInfo CreateGCloudUpdateInfo()
        {
            return new GCloudUpdateInfo();
        }
    }
}
