namespace Assets.Plugins.Common.CryptoType
{
    /// <summary>
    /// 检测到加密值被改写时的通知
    /// </summary>
    public delegate void CrackHandler();
}
