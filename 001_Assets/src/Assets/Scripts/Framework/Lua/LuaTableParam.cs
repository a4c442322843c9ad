using System.Collections.Generic;

namespace Assets.Scripts.Framework.Lua
{
    /// <summary>
    /// 传给 Lua 的参数表
    /// </summary>
    public class LuaTableParam
    {
        public Dictionary<string, object> ParamTable { get; private set; }

        public LuaTableParam()
        {
            ParamTable = new Dictionary<string, object>();
        }
    }
}
