/*
 * Pairs a loaded Unity asset with the path it was loaded from, so that ResourceService can unload
 * it later.
 */
namespace Assets.Plugins.Resource
{
    /// <summary>
    /// 已加载的资源
    /// </summary>
    public class CResource
    {
        public string Path { get; private set; }
        public UnityEngine.Object Content { get; private set; }

        public CResource(string path, UnityEngine.Object content)
        {
            Path = path;
            Content = content;
        }
    }
}
