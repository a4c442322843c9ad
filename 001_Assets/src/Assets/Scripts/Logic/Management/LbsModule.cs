/*
 * Builds the UILbsMediator when the module is created, and adds the UILbsRoot prefab to the assets
 * gathered before the module starts.
 */
using Assets.Scripts.Framework.AssetService.Loader;
using Assets.Scripts.Framework.UI;

namespace Assets.Scripts.Logic.Management
{
    /// <summary>
    /// 定位（LBS）模块：定位界面
    /// </summary>
    public class LbsModule : ModuleBase
    {
        public override void Create()
        {
            CreateMediator<UILbsMediator>();
        }

        public override void GetPrepareAssetData(AssetCollectFilter collection)
        {
            collection.Add("UIPrefab/Lbs/UILbsRoot");
        }
    }
}
