/*
 * Links PandoraSDK to the Lua side in both directions. InitPandora registers OnPandoraEvent and
 * OnPandoraCallObject with PandoraSDK. Each incoming call is turned into a LuaTable and passed to
 * the Lua function at the global path PandoraService.OnPandoraEvent, which is looked up on first
 * use and cached in onEvent. Outgoing requests go the other way: OnSendAction flattens a LuaTable
 * into string pairs through ToAction and hands them to PandoraSDK.Do. Both directions read the Lua
 * state from the LuaService singleton and return quietly when it has no LuaEnv.
 */
using System.Collections.Generic;

using Assets.Plugins.Common;
using Assets.Scripts.Framework.Lua;
using XLua;
using UnityEngine;

namespace Assets.Scripts.Logic.Pandora
{
    public class PandoraService : Singleton<PandoraService>, IPandoraService
    {
        public static bool ReleaseEnv = true;

        public delegate void OnPandoraEventDelegate(LuaTable t);
        /// <summary>
        /// Cached Lua handler. Initialize and Uninitialize clear it, so the next event looks it up
        /// again in the current LuaEnv's globals.
        /// </summary>
        private OnPandoraEventDelegate onEvent = null;
        /// <summary>
        /// A single dictionary reused by every ToAction call. Uninitialize clears it and sets it to
        /// null, so ToAction only works before that point.
        /// </summary>
        private Dictionary<string, string> _action;

        public PandoraService()
        {
            _action = new Dictionary<string, string>();
        }

        #region impl IService

        public override bool Initialize()
        {
            onEvent = null;
            return true;
        }

        public override void Uninitialize()
        {
            onEvent = null;

            _action.Clear();
            _action = null;
        }

        #endregion

        public void InitPandora()
        {
            PandoraSDK.SetEventCallback(OnPandoraEvent);
            PandoraSDK.SetCallObjectCallback(OnPandoraCallObject);
        }

        public void UninitPandora()
        {
        }

        public void SetUserData(LuaTable t)
        {
        }

        public bool CheckStateOK(string groupName)
        {
            return false;
        }

        /// <summary>
        /// Ignores null or empty data. If no handler is cached yet and either no LuaEnv or no Lua
        /// function exists, the event is dropped rather than queued.
        /// </summary>
        private void OnPandoraEvent(Dictionary<string, string> data)
        {
            Log.LogD("OnPandoraEvent");
            if (data != null && data.Count > 0)
            {
                if (onEvent == null)
                {
                    LuaEnv ll = MonoSingleton<LuaService>.GetInstance().LuaEnv;
                    if (ll != null)
                    {
                        onEvent = ll.Global.GetInPath<OnPandoraEventDelegate>("PandoraService.OnPandoraEvent");
                    }
                }
                if (onEvent != null)
                {
                    LuaTable t = ToEvent(data);
                    if (t != null)
                    {
                        onEvent(t);
                    }
                }
            }
        }

        /// <summary>
        /// Returns 0 on every path, whether or not the call reached Lua. type, origin and go must
        /// be present, while content may be null or empty and is passed on under the key itemId.
        /// </summary>
        private int OnPandoraCallObject(string type, string content, string origin, UnityEngine.Object go)
        {
            if (string.IsNullOrEmpty(type) || string.IsNullOrEmpty(origin) || go == null)
            {
                return 0;
            }

            LuaEnv ll = MonoSingleton<LuaService>.GetInstance().LuaEnv;
            if (ll == null)
            {
                return 0;
            }

            LuaTable t = ll.NewTable();
            if (t == null)
            {
                return 0;
            }

            t.Set<string, string>("type", type);
            t.Set<string, string>("itemId", content);
            t.Set<string, string>("origin", origin);
            t.Set<string, UnityEngine.Object>("go", go);

            if (onEvent == null)
            {
                onEvent = ll.Global.GetInPath<OnPandoraEventDelegate>("PandoraService.OnPandoraEvent");
            }
            if (onEvent != null && t != null)
            {
                onEvent(t);
            }

            return 0;
        }

        /// <summary>
        /// Copies each pair into a new LuaTable under the same string key. A value wrapped in
        /// square brackets becomes a 1-based Lua array instead: ["a","b"] trims to "a","b", splits
        /// on commas, and each piece loses its surrounding double quotes, giving {"a","b"}.
        /// </summary>
        private LuaTable ToEvent(Dictionary<string, string> dict)
        {
            if (dict == null || dict.Count == 0)
            {
                return null;
            }

            LuaEnv ll = MonoSingleton<LuaService>.GetInstance().LuaEnv;
            if (ll == null)
            {
                return null;
            }

            LuaTable ans = ll.NewTable();
            if (ans == null)
            {
                return null;
            }

            Dictionary<string, string>.Enumerator e = dict.GetEnumerator();
            while (e.MoveNext())
            {
                var kvp = e.Current;
                var k = kvp.Key;
                var v = e.Current.Value;

                if (v.IndexOf('[') == 0 && v.LastIndexOf(']') == v.Length - 1)
                {
                    LuaTable tmp = ll.NewTable();
                    if (tmp != null)
                    {
                        string arr_str = v.Trim(new char[] { '[', ']' });
                        // A bare [] trims to an empty string, so that key is left out of the table
                        // entirely.
                        if (!string.IsNullOrEmpty(arr_str))
                        {
                            var arr = arr_str.Split(',');
                            if (arr.Length > 0)
                            {
                                for (int i = 0; i < arr.Length; i++)
                                {
                                    tmp.Set<int, string>(i + 1, arr[i].Trim(new char[] { '\"' }));
                                }
                            }
                            ans.Set<string, LuaTable>(k, tmp);
                        }
                    }
                }
                else
                {
                    ans.Set<string, string>(k, v);
                }
            }

            return ans;
        }

        /// <summary>
        /// Keeps only pairs whose key and value are both non-empty. The returned dictionary is the
        /// shared _action, so the next call replaces its contents.
        /// </summary>
        private Dictionary<string, string> ToAction(LuaTable t)
        {
            if (t == null)
            {
                return null;
            }

            _action.Clear();
            t.ForEach<string, string>((k, v) =>
            {
                if (!string.IsNullOrEmpty(k) && !string.IsNullOrEmpty(v))
                {
                    _action.Add(k, v);
                }
            });

            return _action;
        }

        public void OnSetParent(GameObject parent, string module)
        {
        }

        public void OnSendAction(LuaTable t)
        {
            Dictionary<string, string> action = ToAction(t);
            if (action != null)
            {
                PandoraSDK.Do(action);
            }
        }

        public string[] GetUIPanelPathArray(string key)
        {
            List<string> ans = new List<string>();

            return ans.ToArray();
        }

        public void SetFont(UILabel label)
        {
        }
    }
}
