using Assets.Plugins.Common;

namespace Assets.Scripts.Framework.ScheduleService
{
    /// <summary>
    /// 调度扩展：让回调对象直接登记自己
    /// </summary>
    public static class ScheduleExtension
    {
        public static uint AddTimer(this IScheduleHandler handler, int ms, bool repeat = true)
        {
            return MonoSingleton<ScheduleService>.GetInstance().AddTimer(ms, repeat, handler);
        }

        public static uint AddUpdate(this IScheduleHandler handler, bool lateUpdate)
        {
            return MonoSingleton<ScheduleService>.GetInstance().AddUpdate(handler);
        }

        public static void RemoveTimer(this IScheduleHandler handler)
        {
            MonoSingleton<ScheduleService>.GetInstance().RemoveTimer(handler);
        }

        public static void RemoveAllSchedule(this IScheduleHandler handler)
        {
            MonoSingleton<ScheduleService>.GetInstance().RemoveAll(handler);
        }
    }
}
