namespace Assets.Scripts.Framework.EventService
{
    /// <summary>
    /// 不带数据的事件参数
    /// </summary>
    public class EmptyEventArg
    {
        public static readonly EmptyEventArg Instance = new EmptyEventArg();
    }
}
