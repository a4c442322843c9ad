/*
 * A radio-button cheat that sets the log level for C# logging and, if its service is ready, for
 * the Lua framework. It turns on SDK debug logging only at the Info level.
 */
using Assets.Plugins.Common;
using Assets.Plugins.PlatformService;
using Assets.Plugins.PlatformService.CommonSubService;
using Assets.Scripts.Framework.Lua;

public class CheatLogData : ICheatData
{
    public string Name()
    {
        return "Log";
    }

    public string[] Items()
    {
        return new[] { "Default", "Debug", "Warning", "Error", "None" };
    }

    public void Finish(int index)
    {
        // The menu index is shifted down by one, so Default (0) casts to -1 and Debug (1) casts to
        // 0. The Lua framework receives the same shifted number.
        Log.LogLevel = (Log.Type)(index - 1);

        if (MonoSingleton<LuaService>.IsValidate() &&
            MonoSingleton<LuaService>.GetInstance().LuaFramework != null)
        {
            MonoSingleton<LuaService>.GetInstance().LuaFramework.SetLogLevel(index - 1);
        }

         // SDK debug logging is only ever switched on here, never off, and every other choice
         // leaves it as it was.
         if (Log.LogLevel == Log.Type.Info)
        {
            ICommonSubService service =
                Singleton<PlatformService>.GetInstance()
                    .GetCommonSubService();
            if (service != null)
            {
                service.SetSdkDebugLog(true);
            }
        }
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
