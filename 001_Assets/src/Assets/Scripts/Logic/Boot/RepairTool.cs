using System.IO;
using Assets.Plugins.Common;
using UnityEngine;

namespace Assets.Scripts.Logic.Boot
{
    /// <summary>
    /// 修复工具：清理缓存，修复时删除解压资源并重启
    /// </summary>
    public static class RepairTool
    {
        public static void Repair()
        {
            Log.LogD("RepairTool - Repair(): delete extracted resources and restart.");
            DeleteFolder(FileManager.GetIFSExtractPath());
            NativeHelper.Restart();
        }

        public static void CleanUnityCache()
        {
            DeleteFolder(Application.temporaryCachePath);
        }

        public static void CleanShaderCache()
        {
            DeleteFolder(FileManager.CombinePath(FileManager.GetCachePath(), "ShaderCache"));
        }

        private static void DeleteFolder(string path)
        {
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
        }
    }
}
