using System.Collections.Generic;

namespace Assets.Scripts.Framework.AssetService.Loader
{
    /// <summary>
    /// 预加载资源收集：各模块加入需要预加载的资源路径
    /// </summary>
    public class AssetCollectFilter
    {
        public readonly List<string> AssetPaths = new List<string>();

        public void Add(string path)
        {
            if (!AssetPaths.Contains(path))
            {
                AssetPaths.Add(path);
            }
        }
    }
}
