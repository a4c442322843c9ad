namespace Assets.Scripts.Framework.UI.MsgBox
{
    /// <summary>
    /// 消息框按钮：左为确定，右为取消
    /// </summary>
    public enum UIMsgBoxClickIndex
    {
        Left,
        Right,
    }
}
