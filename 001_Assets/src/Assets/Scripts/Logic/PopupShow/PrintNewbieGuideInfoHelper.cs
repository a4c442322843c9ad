/*
 * Print-click handler that asks the Lua framework to print the popup show-case info. It does
 * nothing unless the LuaService singleton validates and has a LuaFramework.
 */
using Assets.Plugins.Common;
using Assets.Plugins.Common.CNS.Information;
using Assets.Scripts.Framework.Lua;

namespace Assets.Scripts.Logic.PopupShow
{
    public class PrintNewbieGuideInfoHelper : CNSPrintInfoHelper.IPrintInfo
    {
        public void OnPrintClick()
        {
            if (MonoSingleton<LuaService>.IsValidate())
            {
                LuaFramework framework = MonoSingleton<LuaService>.GetInstance().LuaFramework;
                if (framework != null)
                {
                    framework.PrintPopupShowCaseInfo();
                }
            }
        }
    }
}
