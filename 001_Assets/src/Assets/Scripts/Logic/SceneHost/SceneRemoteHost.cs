/*
 * Queues remote movement notifications as pooled MoveToEventCache entries, each stamped with the
 * frame it arrived on. The notifications come either as network packets through MoveNtfHandler or
 * from Lua through ProcessMoveNtf. Each vUpdate, UpdateMoveToList takes a limited number of
 * entries plus any that have waited too long, sends them in one SceneRemoteMoveSync event, then
 * returns them to the pool. vInitialize must run first, because it creates both lists and
 * registers the packet handler that vUnInitialize removes. ProcessSelfNtf records the local
 * player's server id, which is used to drop its own notifications, and starts or corrects the
 * shared server clock.
 */
namespace Assets.Scripts.Logic.SceneHost
{
    using UnityEngine;
    using Assets.Scripts.Framework;
    using Assets.Scripts.Framework.EventService;
    using CSProtocol;
    using Assets.Plugins.Common;
    using Assets.Scripts.Logic.MoveSync;
    using XLua;
    using Assets.Scripts.Logic.DataService;
    using Assets.Scripts.Logic.Declare;

    public class SceneRemoteHost : SceneHostBase
    {
        public int MaxObjectCount;               //本场景最大物体数量

        /// <summary>
        /// Pending entries in arrival order; each holds the leading actor's Id, its followers in
        /// IdList (null when there are none) and the frame it was queued on.
        /// </summary>
        public CMList<MoveToEventCache> MoveToEventCacheList;
        /// <summary>
        /// Scratch batch that is filled and emptied within one UpdateMoveToList call, so it is
        /// empty between frames.
        /// </summary>
        public CMList<MoveToEventCache> CurProcessList;
        /// <summary>
        /// Stays uint.MaxValue until ProcessSelfNtf sets it, so before then the self filter in
        /// MoveNtfHandler matches only an actor whose id is that value.
        /// </summary>
        public uint SelfPlayerSvrId = uint.MaxValue;                        //玩家自身的服务器actorID
        public bool FilterSelfPlayer = true;
        public EventDeclare.SceneRemoteMoveSyncArg SceneRemoteMoveSyncArg;

        public bool FlashUpdateSwitch = false;

        /// <summary>
        /// vInitialize resets this to false and the end of the first vUpdate sets it to true, so it
        /// shows whether one update pass has run since initialization.
        /// </summary>
        bool _isPrepare = false;
        public bool IsPrepare
        {
            get
            {
                return this._isPrepare;
            }
            set
            {
                this._isPrepare = value;
            }
        }

        /// <summary>
        /// Looks in each pending entry's IdList for the first slot equal to followServerID and
        /// rebuilds the array without that slot, so {4, 7, 9} with 7 becomes {4, 9}. A one-element
        /// match becomes null, the same form the queueing methods use for no followers. Entries
        /// whose leading Id matches are left alone; ClearMoveToListById handles those.
        /// </summary>
        public void ClearFollowID(uint followServerID)
        {
            for (int i = 0; i < MoveToEventCacheList.Count; i++)
            {
                MoveToEventCache cache = MoveToEventCacheList[i];
                if (cache.IdList != null)
                {
                    int idIndex = -1;
                    for (int j = 0; j < cache.IdList.Length; j++)
                    {
                        if (cache.IdList[j] == followServerID)
                        {
                            idIndex = j;
                            break;
                        }
                    }

                    //从cache中移除所有FolloID的服务器ID
                    if (idIndex >= 0)
                    {
                        if (cache.IdList.Length <= 1)
                        {
                            cache.IdList = null;
                        }
                        else
                        {
                            uint[] newIdList = new uint[cache.IdList.Length - 1];
                            int newIndex = 0;
                            for (int j = 0; j < cache.IdList.Length; j++)
                            {
                                if (j != idIndex)
                                {
                                    newIdList[newIndex] = cache.IdList[j];
                                    ++newIndex;
                                }
                            }
                            cache.IdList = newIdList;
                        }
                    }
                }
            }
        }

        override public void vInitialize()
        {
            base.vInitialize();

            this.IsPrepare = false;

            // Both lists exist only after this line, so the other methods here depend on
            // vInitialize having run.
            MoveToEventCacheList = new CMList<MoveToEventCache>(8);
            CurProcessList = new CMList<MoveToEventCache>(8);

            Singleton<NetworkService>.GetInstance().RegisterMsgHandler(MGROUP_CS_MSGID.SCMSG_MOVE_NTF, MoveNtfHandler);
        }

        override public void vUnInitialize()
        {
            base.vUnInitialize();

            Singleton<MoveSyncTime>.GetInstance().DisableUpdateSvrTime();

            Singleton<NetworkService>.GetInstance().UnRegisterMsgHandler(MGROUP_CS_MSGID.SCMSG_MOVE_NTF);
        }

        /// <summary>
        /// ProcessSelfNtf
        /// </summary>
        public void ProcessSelfNtf(uint selfPlayerActorID, ulong svrTime)
        {
            this.SelfPlayerSvrId = selfPlayerActorID;

            // The first call enables server time updating with the heartbeat interval currently in
            // MoveSyncDebugConfig, which InitConstValue fills; later calls only correct the clock
            // to svrTime.
            if (!Singleton<MoveSyncTime>.GetInstance().IsUpdateSvrTime())
            {
                //第一次，启用时间
                Singleton<MoveSyncTime>.GetInstance().EnableUpdateSvrTime(svrTime, GlobalDebug.MoveSyncDebugConfig.HeartBeatIntervalTime);
            }
            else
            {
                //非第一次，校正时间
                Singleton<MoveSyncTime>.GetInstance().RefreshTime(svrTime);
            }
        }

        public void InitConstValue(LuaTable value)
        {
            // Copies entries of the Lua constant table, read by integer key, into the move sync
            // settings; UpdateMoveToList uses the last two as its per-frame budget and maximum
            // wait.
            GlobalDebug.MoveSyncDebugConfig.MaxDirectionCount = value.Get<int, int>(5);
            GlobalDebug.MoveSyncDebugConfig.ReportInterval = value.Get<int, int>(6);
            GlobalDebug.MoveSyncDebugConfig.HeartBeatIntervalTime = value.Get<int, int>(10);

            GlobalDebug.MoveSyncDebugConfig.SpeedUpSpeed = value.Get<int, int>(14); ;
            Singleton<DataService>.GetInstance().MoveSyncData.SpeedUpCountDown = value.Get<int, int>(13);
            GlobalDebug.MoveSyncDebugConfig.SpeedUpTime = value.Get<int, int>(15);

            //MoveSync
            GlobalDebug.MoveSyncDebugConfig.UpdateMoveToPerFrame = value.Get<int, int>(26);
            GlobalDebug.MoveSyncDebugConfig.MoveToEventMaxDelayFrame = value.Get<int, int>(27);


        }

        override public void vUpdate()
        {
            // Runs before IsPrepare flips, so on the first frame the queue is drained while
            // IsPrepare is still false.
            UpdateMoveToList();

            if (!IsPrepare)
            {
                IsPrepare = true;
            }
        }

        override public void vLateUpdate()
        {
            // While the switch is on, SceneFlashUpdate is sent on every late update.
            if (FlashUpdateSwitch)
            {
                Singleton<EventService>.GetInstance().SendEvent(EventId.SceneFlashUpdate);
            }
        }

        public void ClearMoveToListById(int actorID)
        {
            for (int i = 0; i < MoveToEventCacheList.Count; i++)
            {
                MoveToEventCache cache = MoveToEventCacheList[i];
                if (cache.Id == actorID)
                {
                    // Stepping i back after RemoveAt keeps the element that slid into slot i from
                    // being skipped; each removed entry goes back to the pool.
                    MoveToEventCacheList.RemoveAt(i);
                    i--;

                    Singleton<DataService>.GetInstance().MoveSyncData.MoveToEventCachePool.DestroyObject(cache);
                }
            }
        }

        public void UpdateMoveToList()
        {
            int updateCount = 0;
            int frame = Time.frameCount;
            for (int i = 0; i < MoveToEventCacheList.Count; i++)
            {
                MoveToEventCache cache = MoveToEventCacheList[i];

                bool process = false;
                // An entry waiting more than MoveToEventMaxDelayFrame frames is taken regardless
                // of the budget and does not use it up; otherwise entries are taken in queue order
                // until updateCount reaches UpdateMoveToPerFrame. With max delay 5 and budget 2 at
                // frame 106, an entry from frame 100 (6 frames old) is taken for free, the next
                // two recent entries use the budget, and the rest wait.
                if (frame - cache.Frame > GlobalDebug.MoveSyncDebugConfig.MoveToEventMaxDelayFrame)
                {
                    process = true;
                }
                else if (updateCount < GlobalDebug.MoveSyncDebugConfig.UpdateMoveToPerFrame)
                {
                    process = true;
                    updateCount++;
                }

                if (!process)
                {
                    continue;
                }

                CurProcessList.Add(cache);
                MoveToEventCacheList.RemoveAt(i);
                i--;
            }

            if (CurProcessList.Count > 0)
            {
                // Handlers receive the shared CurProcessList, which is cleared and its entries
                // pooled right after the send, so the batch is only meant to be read during the
                // event.
                SceneRemoteMoveSyncArg.MoveToEventCacheList = this.CurProcessList;
                Singleton<EventService>.GetInstance().SendEvent(EventId.SceneRemoteMoveSync, SceneRemoteMoveSyncArg, false);

                for (int i = 0; i < CurProcessList.Count; i++)
                {
                    Singleton<DataService>.GetInstance().MoveSyncData.MoveToEventCachePool.DestroyObject(CurProcessList[i]);
                }
                CurProcessList.Clear();
            }

            // Publishes how many entries are still waiting after this frame's batch.
            GlobalDebug.MoveSyncDebugConfig.MoveToCount = this.MoveToEventCacheList.Count;
        }

        /// <summary>
        /// ProcessMoveNtf
        /// </summary>
        public void ProcessMoveNtf(uint actorID, uint actorCount, LuaTable actorIDList, uint speed, LuaTable moveData)
        {
            // This is the Lua-side counterpart of MoveNtfHandler, without the self-player filter.
            // The event is built before the pool is asked, and if the pool returns null the
            // notification is dropped.
            MoveToEvent evt = MoveSyncUtil.TransMoveToEventByLuaTable(actorID, moveData, speed);
            MoveToEventCache cache = Singleton<DataService>.GetInstance().MoveSyncData.MoveToEventCachePool.CreateObject();
            if (cache != null)
            {
                cache.Id = actorID;
                if (actorCount > 1)
                {
                    cache.IdList = new uint[actorCount - 1];
                    // The Lua list is 1-based with the leading actor at index 1, so the followers
                    // sit at 2..actorCount; with actorCount 3, IdList gets length 2 and holds
                    // indices 2 and 3.
                    for (int i = 2; i <= actorCount; i++)
                    {
                        cache.IdList[i - 2] = actorIDList.Get<int, uint>(i);
                    }
                }
                else
                {
                    cache.IdList = null;
                }
                cache.Evt = evt;
                cache.Frame = Time.frameCount;
                byte state = moveData.Get<byte>("State");
                cache.IsStop = state == (byte)ENTITY_MOVE_STATE.ENTITY_MOVE_STATE_IDLE;
                MoveToEventCacheList.Add(cache);
            }
        }

        /// <summary>
        /// MoveNtfHandler
        /// </summary>
        /// <param name="msg"></param>
        public void MoveNtfHandler(CSSvrPkg msg)
        {
            SCPKG_MOVE_NTF MoveNtf = msg.stPkgBody.stMoveNtf;
            // A packet with no actors queues nothing, and every path, including the self-player
            // early return, releases msg once.
            if (MoveNtf.bActorCount > 0)
            {
                uint actorID = MoveNtf.ActorIDList[0];
                // The first id is the leading actor, the one the move data is built for; while
                // FilterSelfPlayer is set, notifications led by the local player are dropped.
                if (FilterSelfPlayer && SelfPlayerSvrId == actorID)
                {
                    msg.Release();
                    return;
                }

                MoveToEvent evt = MoveSyncUtil.TransMoveToEvent(actorID, MoveNtf.stMoveData, MoveNtf.dwSpeed);
                MoveToEventCache cache = Singleton<DataService>.GetInstance().MoveSyncData.MoveToEventCachePool.CreateObject();
                if (cache != null)
                {
                    cache.Id = actorID;
                    if (MoveNtf.bActorCount > 1)
                    {
                        cache.IdList = new uint[MoveNtf.bActorCount - 1];
                        // Here the list is 0-based, so the followers are indices 1..bActorCount-1;
                        // with bActorCount 3, IdList is {ActorIDList[1], ActorIDList[2]}.
                        for (int i = 1; i < MoveNtf.bActorCount; i++)
                        {
                            cache.IdList[i - 1] = MoveNtf.ActorIDList[i];
                        }
                    }
                    else
                    {
                        cache.IdList = null;
                    }
                    cache.Evt = evt;
                    cache.Frame = Time.frameCount;
                    cache.IsStop = MoveNtf.stMoveData.bState == (byte)ENTITY_MOVE_STATE.ENTITY_MOVE_STATE_IDLE;
                    MoveToEventCacheList.Add(cache);
                }
            }

            msg.Release();
        }
        
    }
}
