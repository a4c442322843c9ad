using System;
using XLua;

namespace Assets.Scripts.Framework.Lua
{
    /// <summary>
    /// C# 调 Lua 的框架接口：每个调用到达 Lua 全局表中同名函数（Lua 未定义时不调用）
    /// </summary>
    public class LuaFramework
    {
        private readonly LuaEnv _luaEnv;

        public LuaFramework(LuaEnv luaEnv)
        {
            _luaEnv = luaEnv;
        }

        public void SendPowerIsCharging(bool isCharging)
        {
            Call<Action<bool>>("SendPowerIsCharging")?.Invoke(isCharging);
        }

        public void SendPowerIsLow()
        {
            Call<Action>("SendPowerIsLow")?.Invoke();
        }

        public void SendPowerIsOK()
        {
            Call<Action>("SendPowerIsOK")?.Invoke();
        }

        public void PrintPopupShowCaseInfo()
        {
            Call<Action>("PrintPopupShowCaseInfo")?.Invoke();
        }

        public void SetLogLevel(int level)
        {
            Call<Action<int>>("SetLogLevel")?.Invoke(level);
        }

        private T Call<T>(string name) where T : Delegate
        {
            return _luaEnv.Global.Get<T>(name);
        }
    }
}
