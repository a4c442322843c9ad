namespace Assets.Scripts.Framework.ScheduleService
{
    /// <summary>
    /// 调度回调
    /// </summary>
    public interface IScheduleHandler
    {
        void OnScheduleHandle(ScheduleType type, uint id);
    }
}
