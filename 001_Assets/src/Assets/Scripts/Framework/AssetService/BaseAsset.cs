using Assets.Plugins.Resource;

namespace Assets.Scripts.Framework.AssetService
{
    /// <summary>
    /// 资源服务加载出的资源
    /// </summary>
    public class BaseAsset
    {
        public CResource Resource { get; private set; }

        public BaseAsset(CResource resource)
        {
            Resource = resource;
        }
    }
}
