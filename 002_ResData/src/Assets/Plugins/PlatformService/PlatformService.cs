/*
 * Singleton registry of platform sub-services keyed by PlatformSubServiceType. Initialize, which
 * Singleton.GetInstance runs once, fills the registry only on Android and iOS players. Elsewhere
 * the registry stays empty and every lookup returns null, so callers must handle a missing
 * service.
 */
using System.Collections.Generic;
using Assets.Plugins.Common;
using Assets.Plugins.PlatformService.CommonSubService;
using Assets.Plugins.PlatformService.VersionUpdateSubService;
using UnityEngine;

namespace Assets.Plugins.PlatformService
{
    /// <summary>
    /// 平台服务：设备上的平台SDK（Apollo/GCloud）提供的子服务
    /// </summary>
    public class PlatformService : Singleton<PlatformService>
    {
        private readonly Dictionary<PlatformSubServiceType, object> _subServices = new Dictionary<PlatformSubServiceType, object>();

        public override bool Initialize()
        {
            if (IsApolloSDK())
            {
                // Both entries are added together, so on mobile the Common and VersionUpdate
                // lookups both succeed.
                _subServices[PlatformSubServiceType.Common] = new GCloudCommonSubService();
                _subServices[PlatformSubServiceType.VersionUpdate] = new GCloudVersionUpdateSubService();
            }
            return true;
        }

        /// <summary>
        /// 移动设备上才有平台SDK
        /// </summary>
        public bool IsApolloSDK()
        {
            return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
        }

        public ICommonSubService GetCommonSubService()
        {
            // The as cast gives null both when nothing is registered and when the entry does not
            // implement ICommonSubService.
            return GetSubService(PlatformSubServiceType.Common) as ICommonSubService;
        }

        public object GetSubService(PlatformSubServiceType type)
        {
            object subService;
            return _subServices.TryGetValue(type, out subService) ? subService : null;
        }
    }
}
