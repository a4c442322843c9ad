// Stand-in for Unity's UnityEngine.PlayerPrefs: keys and values kept for the life of the process.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public static bool HasKey(string key) { return _values.ContainsKey(key); }
        public static void DeleteKey(string key) { _values.Remove(key); }
        public static void DeleteAll() { _values.Clear(); }

        public static string GetString(string key) { return GetString(key, string.Empty); }
        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
        public static void SetString(string key, string value) { _values[key] = value; }

        private static T Get<T>(string key, T defaultValue)
        {
            object value;
            return _values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
        }
    }
}
