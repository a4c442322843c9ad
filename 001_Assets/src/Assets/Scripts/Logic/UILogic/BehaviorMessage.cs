namespace Assets.Scripts.Logic.UILogic
{
    /// <summary>
    /// 以 userdata 传给 Lua 的行为消息
    /// </summary>
    public class BehaviorMessage
    {
    }
}
