using System.Collections.Generic;
using Assets.Plugins.Common;
using UnityEngine;

namespace Assets.Scripts.Framework.ScheduleService
{
    /// <summary>
    /// 调度服务：毫秒定时器（单次或重复）与每帧更新，由引擎每帧驱动
    /// </summary>
    public class ScheduleService : MonoSingleton<ScheduleService>
    {
        private class Schedule
        {
            public uint Id;
            public ScheduleType Type;
            public IScheduleHandler Handler;
            public float Interval;
            public float Due;
            public bool Repeat;
            public bool Removed;
        }

        private readonly List<Schedule> _schedules = new List<Schedule>();
        private uint _nextId;

        public uint AddTimer(int ms, bool repeat, IScheduleHandler handler)
        {
            float interval = ms / 1000f;
            return Add(new Schedule { Type = ScheduleType.Timer, Handler = handler, Interval = interval, Due = Time.time + interval, Repeat = repeat });
        }

        public uint AddUpdate(IScheduleHandler handler)
        {
            return Add(new Schedule { Type = ScheduleType.Updator, Handler = handler, Repeat = true });
        }

        private uint Add(Schedule schedule)
        {
            schedule.Id = ++_nextId;
            _schedules.Add(schedule);
            return schedule.Id;
        }

        public void RemoveTimer(IScheduleHandler handler)
        {
            Remove(handler, ScheduleType.Timer);
        }

        public void RemoveUpdate(IScheduleHandler handler)
        {
            Remove(handler, ScheduleType.Updator);
        }

        public void RemoveAll(IScheduleHandler handler)
        {
            RemoveTimer(handler);
            RemoveUpdate(handler);
        }

        private void Remove(IScheduleHandler handler, ScheduleType type)
        {
            foreach (Schedule s in _schedules)
            {
                if (s.Handler == handler && s.Type == type)
                {
                    s.Removed = true;
                }
            }
        }

        private void Update()
        {
            foreach (Schedule s in _schedules.ToArray())
            {
                if (s.Removed || (s.Type == ScheduleType.Timer && Time.time + 1E-4f < s.Due))
                {
                    continue;
                }
                if (s.Repeat)
                {
                    s.Due += s.Interval;
                }
                else
                {
                    s.Removed = true;
                }
                s.Handler.OnScheduleHandle(s.Type, s.Id);
            }
            _schedules.RemoveAll(s => s.Removed);
        }
    }
}
