namespace Assets.Scripts.Framework.ScheduleService
{
    /// <summary>
    /// 调度类型：定时器与每帧更新
    /// </summary>
    public enum ScheduleType
    {
        Timer,
        Updator,
    }
}
