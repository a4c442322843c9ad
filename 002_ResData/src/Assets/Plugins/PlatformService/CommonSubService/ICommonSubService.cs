/*
 * Contract for the common sub-service that PlatformService registers on mobile players.
 */
namespace Assets.Plugins.PlatformService.CommonSubService
{
    /// <summary>
    /// 平台通用子服务
    /// </summary>
    public interface ICommonSubService
    {
        void SetSdkDebugLog(bool enable);
    }
}
