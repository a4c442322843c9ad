using Assets.Plugins.Common;
using Assets.Scripts.Framework.UI.MsgBox;

namespace Assets.Scripts.Framework.UI
{
    /// <summary>
    /// 通用界面服务：消息框
    /// </summary>
    public class UICommonService : Singleton<UICommonService>
    {
        private uint _nextMsgBoxId;

        public uint ShowMsgBox(string content)
        {
            return ShowMsgBox(string.Empty, content);
        }

        /// <summary>
        /// 弹出消息框；按钮回调返回 true 时关闭
        /// </summary>
        public uint ShowMsgBox(string title, string content, UIMsgBoxStyle style = UIMsgBoxStyle.JustConfirm,
            UIMsgBoxDelegate callback = null, object usrData = null, string leftText = null, string rightText = null,
            bool showClose = false)
        {
            var box = new UIMsgBoxPrefabClass(++_nextMsgBoxId, style, callback, usrData);
            box.Create(new[] { title, content, leftText, rightText });
            return _nextMsgBoxId;
        }
    }
}
