/*
 * Handles the game's disk access under Application.persistentDataPath, its IFSExtract subfolder
 * and StreamingAssets. Every path built here goes through Path.Combine and then has its
 * backslashes turned into forward slashes, so the same path reads the same on every platform.
 * Read, write and delete calls catch any exception, log it through Log.LogE, and return null or
 * false, so callers must check the result. CopyFile chains ReadFile and WriteFile.
 */
using System;
using System.IO;
using UnityEngine;

namespace Assets.Plugins.Common
{
    /// <summary>
    /// 文件操作：缓存目录、IFS解压目录与StreamingAssets
    /// </summary>
    public static class FileManager
    {
        /// <summary>
        /// IFS解压目录名（位于缓存目录下）
        /// </summary>
        public static string IFSExtractFolder = "IFSExtract";

        public static string GetCachePath()
        {
            return Application.persistentDataPath;
        }

        public static string GetIFSExtractPath()
        {
            return CombinePath(GetCachePath(), IFSExtractFolder);
        }

        public static string CombinePath(string path1, string path2)
        {
            // Example: "C:\\data" and "IFSExtract" give "C:/data/IFSExtract". If path2 is rooted,
            // Path.Combine returns path2 alone and discards path1.
            return Path.Combine(path1, path2).Replace('\\', '/');
        }

        public static string CombinePaths(params string[] paths)
        {
            return Path.Combine(paths).Replace('\\', '/');
        }

        public static bool IsFileExist(string path)
        {
            // A null or empty path gives false before the disk is touched.
            return !string.IsNullOrEmpty(path) && File.Exists(path);
        }

        public static bool IsExistInExtraFolder(string relativePath)
        {
            // relativePath is joined under the extract folder, so "PkgBase/a.bundle" is checked at
            // persistentDataPath + "/IFSExtract/PkgBase/a.bundle".
            return IsFileExist(CombinePath(GetIFSExtractPath(), relativePath));
        }

        public static bool IsFileExistInStreamingAssets(string relativePath)
        {
            return IsFileExist(CombinePath(Application.streamingAssetsPath, relativePath));
        }

        public static byte[] ReadFile(string path)
        {
            try
            {
                return File.ReadAllBytes(path);
            }
            catch (Exception e)
            {
                // Failure gives null rather than an empty array, so a caller can tell a failed
                // read from an empty file.
                Log.LogE("FileManager.ReadFile {0} failed: {1}", path, e.Message);
                return null;
            }
        }

        public static byte[] ReadFileInStreamingAssets(string relativePath)
        {
            string path = CombinePath(Application.streamingAssetsPath, relativePath);
            // Null covers both an absent file and a failed read.
            return IsFileExist(path) ? ReadFile(path) : null;
        }

        public static bool WriteFile(string path, byte[] data, bool overwrite)
        {
            // data must not be null, because its Length is read here outside any try block, so a
            // null array throws instead of returning false.
            return WriteFile(path, data, 0, data.Length, overwrite);
        }

        /// <summary>
        /// 写文件，目录不存在时创建；overwrite 为 false 时已存在的文件不覆盖
        /// </summary>
        public static bool WriteFile(string path, byte[] data, int offset, int length, bool overwrite)
        {
            try
            {
                if (File.Exists(path) && !overwrite)
                {
                    return false;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                // FileMode.Create truncates an existing file, so afterwards the file holds exactly
                // length bytes taken from data starting at offset.
                using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    // An offset or length outside the array throws here and is caught, and the
                    // method returns false. By then FileMode.Create has already created or emptied
                    // the file.
                    stream.Write(data, offset, length);
                }
                return true;
            }
            catch (Exception e)
            {
                Log.LogE("FileManager.WriteFile {0} failed: {1}", path, e.Message);
                return false;
            }
        }

        public static bool CopyFile(string src, string dst, bool overwrite)
        {
            byte[] data = ReadFile(src);
            // Short-circuits: an unreadable source returns false without touching dst. The whole
            // source file is held in memory while it is copied.
            return data != null && WriteFile(dst, data, overwrite);
        }

        public static bool DeleteFile(string path)
        {
            try
            {
                // File.Delete does not throw for a missing file in an existing folder, so that
                // case also returns true.
                File.Delete(path);
                return true;
            }
            catch (Exception e)
            {
                Log.LogE("FileManager.DeleteFile {0} failed: {1}", path, e.Message);
                return false;
            }
        }
    }
}
