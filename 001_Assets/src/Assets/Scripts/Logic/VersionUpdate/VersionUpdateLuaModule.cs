using Assets.Scripts.Framework.UI;

namespace Assets.Scripts.Logic.VersionUpdate
{
    /// <summary>
    /// 版本更新模块：界面与逻辑在 Lua 中
    /// </summary>
    public class VersionUpdateLuaModule : ModuleBase
    {
    }
}
