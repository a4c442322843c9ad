/*
 * Common platform sub-service that only stores the SDK debug-log flag in SdkDebugLog and logs the
 * change. No other call is made with the flag.
 */
using Assets.Plugins.Common;

namespace Assets.Plugins.PlatformService.CommonSubService
{
    /// <summary>
    /// GCloud 通用子服务：SDK 调试日志开关
    /// </summary>
    public class GCloudCommonSubService : ICommonSubService
    {
        public bool SdkDebugLog { get; private set; }

        public void SetSdkDebugLog(bool enable)
        {
            SdkDebugLog = enable;
            Log.LogD("GCloudCommonSubService - SDK debug log {0}", enable);
        }
    }
}
