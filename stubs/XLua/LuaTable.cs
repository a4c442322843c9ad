// Stand-in for XLua's LuaTable: keys and values of a Lua table; a function stored in it (a C# delegate
// put there by the Lua side) is given back as the delegate type asked for.
using System;
using System.Collections.Generic;

namespace XLua
{
    public class LuaTable
    {
        private readonly Dictionary<object, object> _values = new Dictionary<object, object>();

        public TValue Get<TValue>(string key)
        {
            return Get<string, TValue>(key);
        }

        public TValue Get<TKey, TValue>(TKey key)
        {
            object value;
            return _values.TryGetValue(key, out value) ? Cast<TValue>(value) : default(TValue);
        }

        public void Set<TKey, TValue>(TKey key, TValue value)
        {
            if (value == null)
            {
                _values.Remove(key);
            }
            else
            {
                _values[key] = value;
            }
        }

        /// <summary>Looks a value up along a dotted path of nested tables, as "a.b.c".</summary>
        public T GetInPath<T>(string path)
        {
            LuaTable table = this;
            string[] parts = path.Split('.');
            for (int i = 0; i < parts.Length - 1; i++)
            {
                table = table.Get<LuaTable>(parts[i]);
                if (table == null)
                {
                    return default(T);
                }
            }
            return table.Get<T>(parts[parts.Length - 1]);
        }

        public void ForEach<TKey, TValue>(Action<TKey, TValue> action)
        {
            foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(_values))
            {
                if (pair.Key is TKey && (pair.Value is TValue || pair.Value == null))
                {
                    action((TKey)pair.Key, (TValue)pair.Value);
                }
            }
        }

        private static T Cast<T>(object value)
        {
            if (value is T)
            {
                return (T)value;
            }
            if (typeof(Delegate).IsAssignableFrom(typeof(T)) && value is Delegate)
            {
                Delegate function = (Delegate)value;
                return (T)(object)Delegate.CreateDelegate(typeof(T), function.Target, function.Method);
            }
            return (T)Convert.ChangeType(value, typeof(T));
        }
    }
}
