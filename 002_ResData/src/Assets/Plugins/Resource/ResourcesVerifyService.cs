/*
 * After an update, reloads ResourceService's bundle list and logs a warning for each bundle
 * missing from IFSExtract, then a summary line prefixed with tag. It only logs and changes nothing
 * on disk.
 */
using Assets.Plugins.Common;

namespace Assets.Plugins.Resource
{
    /// <summary>
    /// 更新后校验：主包文件表登记的资源包都应已解压到位
    /// </summary>
    public class ResourcesVerifyService : Singleton<ResourcesVerifyService>
    {
        public void AfterUpdate(string tag)
        {
            ResourceService resourceService = MonoSingleton<ResourceService>.GetInstance();
            // GetInstance may already have loaded the list during Initialize; loading it again
            // here picks up a filelist.json replaced by the update.
            resourceService.LoadConfigure();
            int missing = 0;
            foreach (string bundle in resourceService.Bundles)
            {
                if (!FileManager.IsExistInExtraFolder(FileManager.CombinePath(ResourcePackInfo.GetPkgPath(PkgType.Base, 0), bundle)))
                {
                    missing++;
                    Log.LogW("{0}: bundle {1} missing.", tag, bundle);
                }
            }
            Log.LogD("{0}: {1} bundles, {2} missing.", tag, resourceService.Bundles.Count, missing);
        }
    }
}
