/*
 * Tracks whether the device is charging and forwards battery state changes to the Lua layer.
 * Initialize turns on the native battery service and registers a repeating timer whose callback is
 * OnScheduleHandle, which sends the charging state whenever IsPowerChargingDirty is set. The
 * charging handlers send at once when a LuaFramework exists and otherwise leave the flag set for
 * the timer to retry. Low and OK messages are sent only when the low-energy policy is on, and they
 * are never retried.
 */
using Assets.Plugins.Common;
using Assets.Scripts.Framework;
using Assets.Scripts.Framework.Lua;
using Assets.Scripts.Framework.ScheduleService;

namespace Assets.Scripts.Logic
{
    /// <summary>
    /// 手机电源 服务
    /// </summary>
    public class BatteryService : MonoSingleton<BatteryService>, IScheduleHandler
    {
        /// <summary>
        /// 充电状态是否脏了
        /// </summary>
        public bool IsPowerChargingDirty = false;

        /// <summary>
        /// 是否正在充电
        /// </summary>
        public bool IsPowerCharging = false;

        public override bool Initialize()
        {
            // 初始化电源事件服务
            AndroidNativeHelper.EnableBatteryService(true);

            // Timer ticks arrive in OnScheduleHandle, which is where a deferred charging state
            // gets delivered.
            this.AddTimer(500, true);

            //设置默认状态为未充电
            IsPowerChargingDirty = false;
            IsPowerCharging = false;

            return true;
        }

        public override void Uninitialize()
        {
            // After the schedules are removed no tick runs, so a state still marked dirty here is
            // never sent.
            this.RemoveAllSchedule();

            // 关闭电源事件服务
            AndroidNativeHelper.EnableBatteryService(false);
        }

        public void OnScheduleHandle(ScheduleType type, uint id)
        {
            // The flag stays set while LuaFramework is null, so a state recorded before Lua is
            // ready goes out on the first tick after it appears.
            if (IsPowerChargingDirty)
            {
                var luaFramework = LuaService.GetInstance().LuaFramework;
                if (luaFramework != null)
                {
                    luaFramework.SendPowerIsCharging(IsPowerCharging);
                    IsPowerChargingDirty = false;
                }
            }
        }

        /// <summary>
        /// The state is only marked dirty here, not sent, so delivery waits for the next timer
        /// tick.
        /// </summary>
        public void CheckIsPowerCharging()
        {
            IsPowerCharging = AndroidNativeHelper.IsPowerCharging();
            IsPowerChargingDirty = true;
        }

        #region 电量事件消息：电量低、电量OK、低电量时充电、低电量时拔电
        /// <summary>
        /// 电源服务日志消息
        /// </summary>
        /// <param name="msg"></param>
        public void BatteryServiceHandleLogInfo(string msg)
        {
        }
        /// <summary>
        /// 电量不足 -- 20%
        /// </summary>
        /// <param name="msg"></param>
        public void BatteryServiceHandleMsgOnPowerIsLow(string msg)
        {
            // Unlike the charging messages, a low-power notice skipped here is not recorded
            // anywhere, so it is lost.
            if (Boot.Boot.EnableLowEnergyPolicy && LuaService.IsValidate())
            {
                var luaFramework = LuaService.GetInstance().LuaFramework;
                if (luaFramework != null)
                {
                    luaFramework.SendPowerIsLow();
                }
            }            
        }
        /// <summary>
        /// 电量恢复正常 -- 电量大于20%
        /// </summary>
        /// <param name="msg"></param>
        public void BatteryServiceHandleMsgOnPowerIsOK(string msg)
        {
            //退出游戏时C#会向Lua发送一条消息，而此时的Lua已经被销毁了，此时再调用Lua方法就会crash，所以要在这里增加一个判断。
            if (Boot.Boot.EnableLowEnergyPolicy && LuaService.IsValidate())
            {
                var luaFramework = LuaService.GetInstance().LuaFramework;
                if (luaFramework != null)
                {
                    luaFramework.SendPowerIsOK();
                }
            }            
        }

        /// <summary>
        /// A successful send clears the flag. The flag is set only when LuaFramework is null, which
        /// leaves the send to OnScheduleHandle. If LuaService is not valid, neither field changes
        /// and the message is dropped.
        /// </summary>
        public void BatteryServiceHandleMsgOnPowerIsCharging(string msg)
        {
            if (LuaService.IsValidate())
            {
                IsPowerCharging = true;
                var luaFramework = LuaService.GetInstance().LuaFramework;
                if (luaFramework != null)
                {
                    luaFramework.SendPowerIsCharging(IsPowerCharging);
                    IsPowerChargingDirty = false;
                    return;
                }
                IsPowerChargingDirty = true;
            }
        }


        /// <summary>
        /// Same flow as the charging handler, with false.
        /// </summary>
        public void BatteryServiceHandleMsgOnPowerIsNotCharging(string msg)
        {
            if (LuaService.IsValidate())
            {
                IsPowerCharging = false;
                var luaFramework = LuaService.GetInstance().LuaFramework;
                if (luaFramework != null)
                {
                    luaFramework.SendPowerIsCharging(IsPowerCharging);
                    IsPowerChargingDirty = false;
                    return;
                }
                IsPowerChargingDirty = true;
            }
        }
        #endregion
    }
}
