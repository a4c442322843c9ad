/*
 * Contract for the operations-activity service that Lua calls. It covers init and teardown, user
 * data and actions passed as Lua tables, UI parenting, panel path lookup and label fonts.
 */
using UnityEngine;
using XLua;

namespace Assets.Scripts.Logic.Pandora
{
    /// <summary>
    /// 运营活动(Pandora)服务，供 Lua 调用
    /// </summary>
    public interface IPandoraService
    {
        void InitPandora();

        void UninitPandora();

        void SetUserData(LuaTable t);

        bool CheckStateOK(string groupName);

        void OnSetParent(GameObject parent, string module);

        void OnSendAction(LuaTable t);

        string[] GetUIPanelPathArray(string key);

        void SetFont(UILabel label);
    }
}
