namespace Assets.Scripts.Framework.UI
{
    /// <summary>
    /// 界面状态切换方式
    /// </summary>
    public enum EUIStateChangeType
    {
        Switch,
    }
}
