namespace Assets.Scripts.Logic.UILogic
{
    /// <summary>
    /// 不带数据的行为消息
    /// </summary>
    public class EmptyBehaviorMessage : BehaviorMessage
    {
    }
}
