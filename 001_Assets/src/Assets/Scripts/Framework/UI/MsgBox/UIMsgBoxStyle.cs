namespace Assets.Scripts.Framework.UI.MsgBox
{
    /// <summary>
    /// 消息框样式
    /// </summary>
    public enum UIMsgBoxStyle
    {
        JustConfirm,
        ConfirmAndCancel,
    }
}
