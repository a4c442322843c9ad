using System.Collections.Generic;
using Assets.Plugins.Common;
using CSProtocol;

namespace Assets.Scripts.Framework
{
    /// <summary>
    /// 网络消息分发：按消息号登记处理者，网络层收到的包交给对应处理者
    /// </summary>
    public class NetworkService : Singleton<NetworkService>
    {
        public delegate void MsgHandler(CSSvrPkg msg);

        private readonly Dictionary<MGROUP_CS_MSGID, MsgHandler> _handlers = new Dictionary<MGROUP_CS_MSGID, MsgHandler>();

        public void RegisterMsgHandler(MGROUP_CS_MSGID msgId, MsgHandler handler)
        {
            _handlers[msgId] = handler;
        }

        public void UnRegisterMsgHandler(MGROUP_CS_MSGID msgId)
        {
            _handlers.Remove(msgId);
        }

        /// <summary>
        /// 网络层收到包：交给登记的处理者（由它释放），没有处理者时直接释放
        /// </summary>
        public void DispatchMsg(MGROUP_CS_MSGID msgId, CSSvrPkg msg)
        {
            MsgHandler handler;
            if (_handlers.TryGetValue(msgId, out handler))
            {
                handler(msg);
            }
            else
            {
                Log.LogW("NetworkService - no handler for {0}", msgId);
                msg.Release();
            }
        }
    }
}
