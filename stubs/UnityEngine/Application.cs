// Stand-in for Unity's UnityEngine.Application: paths, platform and quit. The data folders are
// under the working directory unless UNITY_PERSISTENT_DATA_PATH / UNITY_TEMPORARY_CACHE_PATH point elsewhere.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static bool isQuitting { get; internal set; }

        /// <summary>Calls made to Quit (the device leaves the program; the host stops its loop).</summary>
        public static event Action quitting;

        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
        public static string persistentDataPath { get { return Folder("UNITY_PERSISTENT_DATA_PATH", "persistent"); } }
        public static string temporaryCachePath { get { return Folder("UNITY_TEMPORARY_CACHE_PATH", "cache"); } }

        private static string Folder(string variable, string name)
        {
            string path = Environment.GetEnvironmentVariable(variable);
            if (string.IsNullOrEmpty(path))
            {
                path = Path.Combine(Directory.GetCurrentDirectory(), "UnityData", name);
            }
            Directory.CreateDirectory(path);
            return path.Replace('\\', '/');
        }

        public static void Quit()
        {
            isQuitting = true;
            if (quitting != null)
            {
                quitting();
            }
        }
    }

    public enum RuntimePlatform
    {
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
    }
}
