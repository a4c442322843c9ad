// Stand-in for Unity's UnityEngine.Resources: reads the shipped Resources folder next to the program.
// Text files load as TextAsset; images (.png, .jpg, .tga) as blank Texture2D placeholders;
// "<name>.prefab.json" as a prefab GameObject and "<name>.asset.json" as any other engine object
// (a ScriptableObject, a Material, …), in this stand-in's own JSON format (see AssetJson).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> _cache = new Dictionary<string, Object>();

        private static string _root = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>The Resources folder (the shipped one next to the program unless pointed elsewhere).</summary>
        public static string root
        {
            get { return _root; }
            set
            {
                _root = value;
                _cache.Clear();
            }
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset;
            string key = path + "|" + systemTypeInstance.Name;
            if (_cache.TryGetValue(key, out asset) && asset != null)
            {
                return asset;
            }
            asset = Read(path, systemTypeInstance);
            if (asset != null)
            {
                _cache[key] = asset;
            }
            return asset;
        }

        private static Object Read(string path, Type type)
        {
            string dir = Path.Combine(root, Path.GetDirectoryName(path) ?? string.Empty);
            string name = Path.GetFileName(path);
            if (!Directory.Exists(dir))
            {
                return null;
            }
            foreach (string file in Directory.GetFiles(dir, name + ".*"))
            {
                string rest = Path.GetFileName(file).Substring(name.Length);
                Object asset;
                if (rest == ".prefab.json")
                {
                    asset = AssetJson.ReadPrefab(File.ReadAllText(file));
                }
                else if (rest == ".asset.json")
                {
                    asset = AssetJson.ReadAsset(File.ReadAllText(file));
                }
                else if (rest == ".png" || rest == ".jpg" || rest == ".tga")
                {
                    asset = new Texture2D();
                }
                else if (rest.IndexOf('.', 1) < 0)
                {
                    asset = new TextAsset(File.ReadAllBytes(file));
                }
                else
                {
                    continue;
                }
                asset.name = name;
                if (type.IsInstanceOfType(asset))
                {
                    return asset;
                }
            }
            return null;
        }

        /// <summary>
        /// Only forgets the cached reference, so the next Load reads the file again as a new
        /// object, and the asset itself stays usable, whereas Unity frees its memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (KeyValuePair<string, Object> pair in new List<KeyValuePair<string, Object>>(_cache))
            {
                if (ReferenceEquals(pair.Value, assetToUnload))
                {
                    _cache.Remove(pair.Key);
                }
            }
        }
    }

    public class TextAsset : Object
    {
        private readonly byte[] _bytes;

        public TextAsset(byte[] bytes) { _bytes = bytes; }

        public string text { get { return System.Text.Encoding.UTF8.GetString(_bytes); } }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            // Only the constructor runs here, while Unity's CreateInstance also calls the object's
            // Awake and OnEnable.
            return (ScriptableObject)Activator.CreateInstance(type, true);
        }
    }
}
