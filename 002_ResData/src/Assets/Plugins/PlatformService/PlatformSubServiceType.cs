/*
 * Keys of PlatformService's sub-service registry.
 */
namespace Assets.Plugins.PlatformService
{
    /// <summary>
    /// 平台子服务类型
    /// </summary>
    public enum PlatformSubServiceType
    {
        Common,
        VersionUpdate,
    }
}
