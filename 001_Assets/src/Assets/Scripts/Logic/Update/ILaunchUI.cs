namespace Assets.Scripts.Logic.Update
{
    /// <summary>
    /// 启动界面
    /// </summary>
    public interface ILaunchUI
    {
    }
}
