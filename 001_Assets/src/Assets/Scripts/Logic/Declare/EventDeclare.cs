/*
 * Nests value structs that carry event payloads for move sync, paddle input and mineral grabbing,
 * plus a generic int argument. Because they are structs, passing one by value hands the handler
 * its own copy, so changes a handler makes to that copy are not seen by the sender.
 */
using Assets.Plugins.Common;
using Assets.Scripts.Logic.MoveSync;
using UnityEngine;

namespace Assets.Scripts.Logic.Declare
{
    /// <summary>
    /// 事件参数
    /// </summary>
    public class EventDeclare
    {
        public struct MoveSyncHeartBeatArg
        {
            public uint NetWorkDelay;
        }

        public struct SceneRemoteMoveSyncArg
        {
            public CMList<MoveToEventCache> MoveToEventCacheList;
        }

        public struct MoveSyncPaddleMoveArg
        {
            public Vector3 Dirction;
        }

        public struct GamrPaddleDragingArg
        {
            public bool IsDraging;
        }

        public struct ReqGrabInArg
        {
            public bool isHost;
            public int mineralType;
            public int mineralID;
        }

        public struct GrabSuccedArg
        {
            public int ID;
            /// <summary>
            /// The mineral type is a byte here, while ReqGrabInArg carries it as an int, so
            /// converting between the two narrows the value.
            /// </summary>
            public byte type;
        }

        public struct IntEventArg
        {
            public int ParamInt;
        }
    }
}
