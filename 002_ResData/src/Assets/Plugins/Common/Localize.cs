/*
 * Loads key=value lines from the Resources text asset Config/Localize into a dictionary on the
 * first lookup and answers later lookups from it. Calling Reload again rebuilds the dictionary
 * from scratch.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Plugins.Common
{
    /// <summary>
    /// 本地化文本：Resources/Config/Localize 中每行一条 key=value，"\n" 表示换行
    /// </summary>
    public static class Localize
    {
        private static Dictionary<string, string> _strings;

        public static void Reload()
        {
            // An empty dictionary is set before the load, so when the asset is missing, lookups
            // return empty strings and GetString does not try to load it again.
            _strings = new Dictionary<string, string>();
            TextAsset table = Resources.Load<TextAsset>("Config/Localize");
            if (table == null)
            {
                Log.LogE("Localize - Reload(): Config/Localize not found.");
                return;
            }
            foreach (string line in table.text.Split('\n'))
            {
                int eq = line.IndexOf('=');
                // eq > 0 skips lines with no '=' and lines whose key would be empty. A later
                // duplicate key overwrites an earlier one. Trim also strips the '\r' of CRLF
                // lines. Example: "title = A\\nB" stores key "title" with the value A, a newline,
                // then B.
                if (eq > 0)
                {
                    _strings[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
                }
            }
        }

        /// <summary>
        /// 没有的键返回空串
        /// </summary>
        public static string GetString(string key)
        {
            if (_strings == null)
            {
                Reload();
            }
            string value;
            return _strings.TryGetValue(key, out value) ? value : string.Empty;
        }

        public static string GetString(string key, params object[] args)
        {
            // A missing key gives an empty format string, so the result is empty whatever args are
            // passed. A value whose placeholders exceed args throws FormatException.
            return string.Format(GetString(key), args);
        }
    }
}
