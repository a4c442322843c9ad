/*
 * Checks remote move sync. Server move notices and Lua move data enter SceneRemoteHost's cache.
 * The cache is then sent as SceneRemoteMoveSync events in frame-paced batches, and a server clock
 * is kept up by frame time and heartbeats. Host applies small debug settings so batching and
 * heartbeats happen within a few frames, and Listen records each batch as text for the assertions.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Plugins.Common;
using Assets.Scripts.Framework;
using Assets.Scripts.Framework.EventService;
using Assets.Scripts.Logic.Declare;
using Assets.Scripts.Logic.MoveSync;
using Assets.Scripts.Logic.SceneHost;
using CSProtocol;
using UnityEngine;
using XLua;
using Xunit;

namespace Game.Tests
{
    public class MoveSyncTests
    {
        /// <summary>
        /// The handlers are private and are registered by method name, so EventService must find
        /// them by that name.
        /// </summary>
        private class Listener
        {
            public readonly List<string> Batches = new List<string>();
            public int HeartBeatRequests;

            private void OnMoveSync(EventDeclare.SceneRemoteMoveSyncArg arg)
            {
                // A batch is written as comma-separated entries. Each entry is the lead Id,
                // followed by "+" and the other actor ids when IdList is present.
                Batches.Add(string.Join(",", arg.MoveToEventCacheList.Select(c => c.Id + (c.IdList == null ? "" : "+" + string.Join("+", c.IdList)))));
            }

            private void OnReqHeartBeat()
            {
                HeartBeatRequests++;
            }
        }

        private static Listener Listen()
        {
            var listener = new Listener();
            Singleton<EventService>.GetInstance().AddEventHandler(EventId.SceneRemoteMoveSync, listener, "OnMoveSync");
            Singleton<EventService>.GetInstance().AddEventHandler(EventId.SceneRemoteReqHeartBeat, listener, "OnReqHeartBeat");
            return listener;
        }

        private static SceneRemoteHost Host()
        {
            TestEnv.Reset();
            // These global debug settings pace the cache: one entry per frame, a delay limit of
            // two frames, and a heartbeat interval of 1.
            GlobalDebug.MoveSyncDebugConfig.UpdateMoveToPerFrame = 1;
            GlobalDebug.MoveSyncDebugConfig.MoveToEventMaxDelayFrame = 2;
            GlobalDebug.MoveSyncDebugConfig.HeartBeatIntervalTime = 1;
            return new GameObject("scene").AddComponent<SceneRemoteHost>();
        }

        /// <summary>
        /// Builds a pooled server move notice for the given actors, in the move state, and
        /// dispatches it as if it came from the network.
        /// </summary>
        private static void Notice(params uint[] actors)
        {
            CSSvrPkg pkg = ProtocolObjectPool.Get<CSSvrPkg>();
            SCPKG_MOVE_NTF ntf = pkg.stPkgBody.stMoveNtf;
            ntf.bActorCount = (byte)actors.Length;
            actors.CopyTo(ntf.ActorIDList, 0);
            ntf.stMoveData.bState = (byte)ENTITY_MOVE_STATE.ENTITY_MOVE_STATE_MOVE;
            ntf.dwSpeed = 300;
            Singleton<NetworkService>.GetInstance().DispatchMsg(MGROUP_CS_MSGID.SCMSG_MOVE_NTF, pkg);
        }

        [Fact]
        public void MoveNoticesGoOutInBatches()
        {
            SceneRemoteHost host = Host();
            Listener listener = Listen();
            // This marks actor 99 as the player's own actor and starts the server clock at 5000
            // ms.
            host.ProcessSelfNtf(99, 5000);
            Notice(11, 12);
            Notice(99);
            Notice(13);
            Notice(14);
            Notice(15);
            // The notice for the player's own actor 99 is filtered out, so only four of the five
            // notices are cached.
            Assert.Equal(4, host.MoveToEventCacheList.Count);
            TestEnv.Frames(1);
            TestEnv.Frames(1);
            Assert.Equal(new[] { "11+12", "13" }, listener.Batches);
            // After one entry in each of the first two frames, the last two entries go out
            // together in a single batch.
            TestEnv.Frames(2);
            Assert.Equal(new[] { "11+12", "13", "14,15" }, listener.Batches);

            // With filtering off, the player's own actor is cached like any other.
            host.FilterSelfPlayer = false;
            Notice(99);
            Notice(21, 22, 23);
            Notice(22);
            // This removes the single-actor entry for 22. ClearFollowID then removes 22 from
            // inside the three-actor entry, which leaves "21+23".
            host.ClearMoveToListById(22);
            host.ClearFollowID(22);
            TestEnv.Frames(4);
            Assert.Equal(new[] { "11+12", "13", "14,15", "99", "21+23" }, listener.Batches);
            // Once the host is destroyed, new notices no longer enter its cache.
            Object.Destroy(host.gameObject);
            TestEnv.Frames(1);
            Notice(30);
            Assert.Equal(0, host.MoveToEventCacheList.Count);
        }

        [Fact]
        public void MoveDataFromLuaEntersTheCache()
        {
            SceneRemoteHost host = Host();
            Listener listener = Listen();
            var lua = new LuaEnv();
            LuaTable ids = lua.NewTable();
            ids.Set(1, 5u);
            ids.Set(2, 6u);
            LuaTable move = lua.NewTable();
            move.Set("State", (byte)ENTITY_MOVE_STATE.ENTITY_MOVE_STATE_IDLE);
            move.Set("PosX", 150);
            // The first id in the Lua table (1-based) becomes the entry's Id, and the rest go into
            // IdList. The idle state sets IsStop, and PosX 150 becomes x = 1.5.
            host.ProcessMoveNtf(5, 2, ids, 200, move);
            MoveToEventCache cache = host.MoveToEventCacheList[0];
            Assert.Equal(new uint[] { 6 }, cache.IdList);
            Assert.True(cache.IsStop);
            Assert.True(cache.Evt.Position == new Vector3(1.5f, 0f, 0f));
            TestEnv.Frames(1);
            Assert.Equal(new[] { "5+6" }, listener.Batches);
        }

        [Fact]
        public void ServerClockFollowsFramesAndHeartBeats()
        {
            SceneRemoteHost host = Host();
            Listener listener = Listen();
            GlobalDebug.MoveSyncDebugConfig.IsOnline = true;
            try
            {
                MoveSyncTime clock = Singleton<MoveSyncTime>.GetInstance();
                host.ProcessSelfNtf(1, 5000);
                // Moving _lastTime back by 400 makes the next frame count 400 ms as elapsed, so
                // the clock reads about 5000 + 400.
                clock._lastTime -= 400;
                TestEnv.Frames(1);
                Assert.InRange(clock.GetServerMilliSecond(), 5400ul, 5450ul);
                Assert.Equal(0, listener.HeartBeatRequests);
                // Another 700 ms passes the 1-second heartbeat interval, so exactly one heartbeat
                // request is sent.
                clock._lastTime -= 700;
                TestEnv.Frames(1);
                Assert.Equal(1, listener.HeartBeatRequests);

                // A heartbeat reply that arrives during a move does not change the running clock
                // right away.
                Singleton<EventService>.GetInstance().SendEvent(EventId.MoveSyncMoveStart);
                CSSvrPkg rsp = ProtocolObjectPool.Get<CSSvrPkg>();
                rsp.stPkgBody.stHeartBeatRsp.dwSvrTime = 20;
                Singleton<NetworkService>.GetInstance().DispatchMsg(MGROUP_CS_MSGID.SCMSG_HEART_BEAT_RSP, rsp);
                Assert.InRange(clock.GetServerMilliSecond(), 6100ul, 6200ul);
                clock._lastTime -= 300;
                TestEnv.Frames(1);
                Singleton<EventService>.GetInstance().SendEvent(EventId.MoveSyncMoveEnd);
                // After the move ends, the reply's time of 20 is applied in thousands. Adding the
                // 300 ms stepped since gives about 20 × 1000 + 300 = 20300.
                Assert.InRange(clock.GetServerMilliSecond(), 20300ul, 20400ul);
                // If the recorded time jumps forward, the clock stays where it was instead of
                // going backwards.
                clock._lastTime += 60000;
                TestEnv.Frames(1);
                Assert.InRange(clock.GetServerMilliSecond(), 20300ul, 20400ul);
            }
            finally
            {
                // IsOnline is global, so it is reset even when an assertion fails.
                GlobalDebug.MoveSyncDebugConfig.IsOnline = false;
            }
        }
    }
}
