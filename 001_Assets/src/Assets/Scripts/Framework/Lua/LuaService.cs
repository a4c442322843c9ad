using System.Collections.Generic;
using Assets.Plugins.Common;
using XLua;

namespace Assets.Scripts.Framework.Lua
{
    /// <summary>
    /// Lua 服务：持有 Lua 环境与调用 Lua 的框架接口；提供传给 Lua 的参数表
    /// </summary>
    public class LuaService : MonoSingleton<LuaService>
    {
        private static readonly Stack<LuaTableParam> _paramPool = new Stack<LuaTableParam>();

        public LuaEnv LuaEnv { get; private set; }

        public LuaFramework LuaFramework { get; private set; }

        public override bool Initialize()
        {
            LuaEnv = new LuaEnv();
            LuaFramework = new LuaFramework(LuaEnv);
            return true;
        }

        public static LuaTableParam CreateLuaTableParam()
        {
            return _paramPool.Count > 0 ? _paramPool.Pop() : new LuaTableParam();
        }

        /// <summary>
        /// 参数表转为 Lua 表；Lua 环境不存在时为 null
        /// </summary>
        public static LuaTable ToLuaTable(LuaTableParam param)
        {
            if (param == null || !IsValidate())
            {
                return null;
            }
            LuaTable table = GetInstance().LuaEnv.NewTable();
            foreach (KeyValuePair<string, object> pair in param.ParamTable)
            {
                table.Set(pair.Key, pair.Value);
            }
            return table;
        }

        public static void DestroyLuaTableParam(LuaTableParam param)
        {
            if (param != null)
            {
                param.ParamTable.Clear();
                _paramPool.Push(param);
            }
        }
    }
}
