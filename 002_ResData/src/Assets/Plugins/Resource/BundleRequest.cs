/*
 * Walks a fixed list of bundle names one at a time for ResourceService, exposing completion and a
 * fraction done.
 */
using System.Collections.Generic;

namespace Assets.Plugins.Resource
{
    /// <summary>
    /// 资源包预加载请求：ResourceService 每帧加载一个包
    /// </summary>
    public class BundleRequest
    {
        private readonly List<string> _bundles;
        private int _loaded;

        public BundleRequest(List<string> bundles)
        {
            _bundles = bundles;
        }

        public bool isDone { get { return _loaded >= _bundles.Count; } }

        /// <summary>
        /// An empty list counts as fully done; otherwise 3 of 12 loaded gives 0.25.
        /// </summary>
        public float progress { get { return _bundles.Count == 0 ? 1f : (float)_loaded / _bundles.Count; } }

        /// <summary>
        /// 下一个待加载的包，全部加载完时为 null
        /// </summary>
        public string Next()
        {
            // The index advances only when a name is returned, so _loaded never passes the list's
            // count.
            return isDone ? null : _bundles[_loaded++];
        }

        public void Destroy()
        {
            // Marking every entry loaded makes isDone true, so ResourceService drops the request
            // on its next Update.
            _loaded = _bundles.Count;
        }
    }
}
