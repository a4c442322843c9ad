/*
 * Keeps a registry of DropItemBehaviorHost objects and, once initialized, updates each one on
 * every scheduled tick with the frame time rounded to whole milliseconds. Hosts are added and
 * removed through the two registration methods. Uninitialize cancels the schedule and forgets
 * every host.
 */
using System.Collections.Generic;
using Assets.Plugins.Common;
using Assets.Scripts.Framework.ScheduleService;
using UnityEngine;

namespace Assets.Scripts.Logic.EntityBehaviorHost
{
    /// <summary>
    /// 每帧以帧毫秒数更新登记的掉落物
    /// </summary>
    public class HostUpdator : Singleton<HostUpdator>, IScheduleHandler
    {
        private readonly List<DropItemBehaviorHost> _dropItems = new List<DropItemBehaviorHost>();

        public override bool Initialize()
        {
            this.AddUpdate(false);
            return true;
        }

        public override void Uninitialize()
        {
            this.RemoveAllSchedule();
            _dropItems.Clear();
        }

        public void AddDropItemBehaviorHost(DropItemBehaviorHost host)
        {
            // Duplicate registrations are ignored, so each host is updated at most once per tick.
            if (!_dropItems.Contains(host))
            {
                _dropItems.Add(host);
            }
        }

        public void RemoveDropItemBehaviorHost(DropItemBehaviorHost host)
        {
            _dropItems.Remove(host);
        }

        public void OnScheduleHandle(ScheduleType type, uint id)
        {
            // For example, a frame of 0.0166 s gives 16.6, which rounds to 17 ms.
            uint deltaMs = (uint)Mathf.RoundToInt(Time.deltaTime * 1000f);
            // Iterates over a copy, so a host may add or remove hosts during its Update without
            // breaking the loop.
            foreach (DropItemBehaviorHost host in _dropItems.ToArray())
            {
                host.Update(deltaMs);
            }
        }
    }
}
