/*
 * Keeps an estimate of server time in milliseconds by taking a base value from the server and
 * adding the local wall-clock time elapsed since then. UpdateDelta must run each frame: it
 * measures the frame delta, adds it to the elapsed counters, and sends a heartbeat request event
 * once the configured interval has passed. Heartbeat responses are stored and applied by Sync.
 * While movement is in progress, Sync leaves the base unchanged and applies the stored response
 * only when the move ends.
 */
using System;
using UnityEngine;
using Assets.Plugins.Common;
using CSProtocol;
using Assets.Scripts.Framework;
using Assets.Scripts.Framework.EventService;
using Assets.Scripts.Logic.Declare;

namespace Assets.Scripts.Logic.MoveSync
{
    public class MoveSyncTime : Singleton<MoveSyncTime>
    {
        /// <summary>
        /// Ticks at 1970-01-01, subtracted in GetSystemTime to count from the Unix epoch.
        /// </summary>
        public static readonly long OriginStampTime = DateTime.Parse("1970-01-01 00:00:00").Ticks;

        /// <summary>
        /// Set when a heartbeat response has arrived that Sync has not yet folded into the base
        /// time.
        /// </summary>
        public bool _hasSync;
        /// <summary>
        /// Milliseconds elapsed since the last heartbeat response, so that response can be brought
        /// forward when Sync applies it late.
        /// </summary>
        public uint _syncDeltaTime;
        public ulong _syncServerMsTime;
        /// <summary>
        /// Milliseconds elapsed since _lastServerMsTime was set; the two are added to give the
        /// current server time.
        /// </summary>
        public uint _totalDeltaTime;
        public ulong _lastServerMsTime;
        /// <summary>
        /// Wall-clock milliseconds at the previous UpdateDelta call.
        /// </summary>
        public ulong _lastTime;
        public uint _deltaTime;
        public bool _updateSvrTime; //是否启用更新服务器时间
        public uint _updateTime; //与服务器同步时间间隔
        public uint _intervalTime;
        public bool _isMoving;
        public uint _networkDelay;

        public override bool Initialize()
        {
            _hasSync = false;
            _totalDeltaTime = 0;
            _lastServerMsTime = 0;

            _syncDeltaTime = 0;
            _syncServerMsTime = 0;

            _deltaTime = 0;
            _updateSvrTime = false;
            _updateTime = 0;
            // Default interval of 10000 ms between heartbeat requests.
            _intervalTime = 10000;
            _networkDelay = 60;

            _lastTime = GetSystemTime();
            return true;
        }

        public override void Uninitialize()
        {
        }

        //启动服务器时间更新
        public void EnableUpdateSvrTime(ulong time, int intervalTime)
        {
            _totalDeltaTime = 0;
            _lastServerMsTime = time;
            _lastTime = GetSystemTime();
            _updateSvrTime = true;
            _updateTime = 0;
            // The interval is given in seconds; for example, 10 becomes 10000 ms.
            _intervalTime = (uint)(intervalTime * 1000);
            _networkDelay = 60;

            Singleton<NetworkService>.GetInstance().RegisterMsgHandler(MGROUP_CS_MSGID.SCMSG_HEART_BEAT_RSP, HeartBeatRspHandler);
            // Handlers are bound by method name, so renaming MoveStartHandler or MoveEndHandler
            // breaks this binding.
            Singleton<EventService>.GetInstance().AddEventHandler(EventId.MoveSyncMoveStart, this, "MoveStartHandler");
            Singleton<EventService>.GetInstance().AddEventHandler(EventId.MoveSyncMoveEnd, this, "MoveEndHandler");

            Singleton<EventService>.GetInstance().SendEvent(EventId.MoveSyncHeartBeat, new EventDeclare.MoveSyncHeartBeatArg() { NetWorkDelay = _networkDelay }, true);
        }

        //同步时间
        public void RefreshTime(ulong time)
        {
            _totalDeltaTime = 0;
            _lastServerMsTime = time;
            _lastTime = GetSystemTime();
            _updateTime = 0;
        }

        //是否启用与服务器同步
        public bool IsUpdateSvrTime()
        {
            return _updateSvrTime;
        }

        public void DisableUpdateSvrTime()
        {
            // The guard makes a second call do nothing rather than unregister again.
            if (_updateSvrTime)
            {
                _updateSvrTime = false;
                Singleton<NetworkService>.GetInstance().UnRegisterMsgHandler(MGROUP_CS_MSGID.SCMSG_HEART_BEAT_RSP);
                Singleton<EventService>.GetInstance().RemoveEventHandler(this);
            }
        }

        //收到服务器回应
        public void ReceiveHeartBeatRsp(ulong serverTime)
        {
            _hasSync = true;
            _syncServerMsTime = serverTime;
            _syncDeltaTime = 0;

            // _updateTime counts milliseconds since the last request was sent (or since a reset),
            // so on a response it serves as the measured round trip.
            _networkDelay = _updateTime;

            Sync();

            //同步战场玩家时间
            Singleton<EventService>.GetInstance().SendEvent(EventId.MoveSyncHeartBeat, new EventDeclare.MoveSyncHeartBeatArg() { NetWorkDelay = _networkDelay }, true);
        }

        private void HeartBeatRspHandler(CSSvrPkg msg)
        {
            // The server sends seconds; for example, 12 becomes 12000 ms.
            ReceiveHeartBeatRsp(msg.stPkgBody.stHeartBeatRsp.dwSvrTime * 1000UL);
            msg.Release();
        }

        protected void MoveStartHandler(EmptyEventArg arg)
        {
            _isMoving = true;
        }

        protected void MoveEndHandler(EmptyEventArg arg)
        {
            Log.LogW("MoveEndHandler");

            _isMoving = false;

            Sync();
        }

        protected void Sync()
        {
            // While moving, the base time is left unchanged; MoveEndHandler calls Sync again when
            // the move ends.
            if (_hasSync == false || _isMoving)
                return;

            _hasSync = false;
            _totalDeltaTime = 0;
            // The response time advanced by the time since it arrived; for example, a response of
            // 5000 applied 200 ms later gives a base of 5200.
            _lastServerMsTime = _syncServerMsTime + _syncDeltaTime;
        }

        //获取服务器毫秒数
        public ulong GetServerMilliSecond()
        {
            if (GlobalDebug.MoveSyncDebugConfig.IsOnline)
                return _lastServerMsTime + _totalDeltaTime;
            else
                return (ulong)(Time.time * 1000);
        }

        public ulong GetServerMilliSecondOffset(int offsetTime)
        {
            ulong time = GetServerMilliSecond();
            return time + (ulong)offsetTime;
        }

        //获取与上一帧时间差
        public void UpdateDelta()
        {
            ulong cur = GetSystemTime();
            // Wall-clock milliseconds since the Unix epoch; the cast to uint keeps only the low 32
            // bits of the difference. A clock set back between two frames counts as no time.
            this._deltaTime = cur > _lastTime ? (uint)(cur - _lastTime) : 0u;
            _lastTime = cur;

            //使用服务器时间
            if (_updateSvrTime)
            {
                _totalDeltaTime += _deltaTime;
                _syncDeltaTime += this._deltaTime;
                _updateTime += this._deltaTime;
                // With a 10000 ms interval, the request fires on the first frame where the
                // accumulated time exceeds 10000, and any overshoot is dropped.
                if (_updateTime > _intervalTime)
                {
                    ReqHeartBeat();
                    _updateTime = 0;
                }
            }
        }

        public void ReqHeartBeat()
        {
            Singleton<EventService>.GetInstance().SendEvent(EventId.SceneRemoteReqHeartBeat);
        }

        //获取系统时间
        public ulong GetSystemTime()
        {
            DateTime nowTime = DateTime.UtcNow;
            long rst = nowTime.Ticks - OriginStampTime;
            ulong miliSec = (ulong)(rst / TimeSpan.TicksPerMillisecond);

            return miliSec;
        }

        public uint GetDeltaTime()
        {
            return _deltaTime;
        }

        public ulong GetCurFrameTime()
        {
            return _lastTime;
        }

        public uint TransUlong2Uint(ulong value)
        {
            // Keeps only the low 32 bits; for example, 4294967297 becomes 1.
            return (uint)value;
        }
    }

}
