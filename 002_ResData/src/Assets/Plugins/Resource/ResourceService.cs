/*
 * MonoBehaviour singleton that reads the bundle list from filelist.json in the base package folder
 * under IFSExtract. It then loads those bundle files' bytes into memory over several frames, and
 * it also loads and unloads Unity Resources assets. LoadConfigure runs from Initialize on the
 * first GetInstance and can run again to refresh the list. PreloadBundle queues a request over a
 * copy of the list. Update, which Unity calls every frame, reads one bundle per request and drops
 * finished requests.
 */
using System.Collections.Generic;
using System.Text.Json;
using Assets.Plugins.Common;
using UnityEngine;

namespace Assets.Plugins.Resource
{
    /// <summary>
    /// 资源服务：读取主包文件表（PkgBase/filelist.json），预加载其中的资源包，加载与卸载资源
    /// </summary>
    public class ResourceService : MonoSingleton<ResourceService>
    {
        private readonly List<string> _bundles = new List<string>();
        private readonly List<BundleRequest> _requests = new List<BundleRequest>();
        /// <summary>
        /// Bytes of every preloaded bundle, keyed by relative name; a bundle loaded again replaces
        /// its entry, and nothing here removes entries.
        /// </summary>
        private readonly Dictionary<string, byte[]> _loadedBundles = new Dictionary<string, byte[]>();

        /// <summary>
        /// 主包文件表中登记的资源包（相对 PkgBase）
        /// </summary>
        public List<string> Bundles { get { return _bundles; } }

        public override bool Initialize()
        {
            LoadConfigure();
            return true;
        }

        public void LoadConfigure()
        {
            // Cleared first, so a missing file leaves the list empty rather than stale.
            _bundles.Clear();
            string path = FileManager.CombinePaths(FileManager.GetIFSExtractPath(), ResourcePackInfo.GetPkgPath(PkgType.Base, 0), "filelist.json");
            byte[] data = FileManager.IsFileExist(path) ? FileManager.ReadFile(path) : null;
            if (data == null)
            {
                Log.LogE("ResourceService - LoadConfigure(): {0} not found.", path);
                return;
            }
            // Expects {"bundles": ["a.bundle", ...]}. Invalid JSON, a missing key, a non-array
            // value or a non-string entry throws, and nothing here catches it. Names added before
            // the failure stay in the list.
            using (JsonDocument doc = JsonDocument.Parse(data))
            {
                foreach (JsonElement file in doc.RootElement.GetProperty("bundles").EnumerateArray())
                {
                    _bundles.Add(file.GetString());
                }
            }
        }

        public BundleRequest PreloadBundle()
        {
            // The list is copied so that a later LoadConfigure cannot change a request already in
            // progress.
            var request = new BundleRequest(new List<string>(_bundles));
            _requests.Add(request);
            return request;
        }

        private void Update()
        {
            // ToArray takes a snapshot because finished requests are removed inside the loop.
            foreach (BundleRequest request in _requests.ToArray())
            {
                // One bundle per request per frame. Two requests over 10 bundles each read two
                // files a frame, and both finish on the tenth frame. An empty list is removed on
                // the first frame.
                string bundle = request.Next();
                if (bundle != null)
                {
                    string path = FileManager.CombinePaths(FileManager.GetIFSExtractPath(), ResourcePackInfo.GetPkgPath(PkgType.Base, 0), bundle);
                    byte[] data = FileManager.IsFileExist(path) ? FileManager.ReadFile(path) : null;
                    if (data == null)
                    {
                        // A missing bundle is logged and skipped, but the request still advances
                        // past it and counts it as progress.
                        Log.LogE("ResourceService - PreloadBundle(): bundle {0} not found.", bundle);
                    }
                    else
                    {
                        _loadedBundles[bundle] = data;
                    }
                }
                if (request.isDone)
                {
                    _requests.Remove(request);
                }
            }
        }

        public CResource GetResource(string path)
        {
            Object content = Resources.Load(path);
            // Resources.Load returns null for an unknown path, and the caller gets null instead of
            // a CResource.
            return content == null ? null : new CResource(path, content);
        }

        public void UnloadResource(CResource resource, bool unloadContent)
        {
            // With unloadContent false nothing is released, and the CResource is only dropped by
            // the caller.
            if (resource != null && unloadContent)
            {
                Resources.UnloadAsset(resource.Content);
            }
        }
    }
}
