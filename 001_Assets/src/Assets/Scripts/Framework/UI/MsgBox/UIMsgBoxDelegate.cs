namespace Assets.Scripts.Framework.UI.MsgBox
{
    /// <summary>
    /// 消息框按钮回调，返回 true 关闭消息框
    /// </summary>
    public delegate bool UIMsgBoxDelegate(uint msgBoxId, UIMsgBoxClickIndex clickIndex, object usrData);
}
