using System.Collections.Generic;
using Assets.Plugins.Common;

namespace Assets.Scripts.Framework.AudioService
{
    /// <summary>
    /// 音频服务：按事件名播放声音，返回播放号；声音由设备播放
    /// </summary>
    public class AudioService : MonoSingleton<AudioService>
    {
        private readonly Dictionary<uint, string> _playing = new Dictionary<uint, string>();
        private uint _nextPlayingId;

        /// <summary>
        /// 正在播放的事件（播放号 → 事件名）
        /// </summary>
        public Dictionary<uint, string> Playing { get { return _playing; } }

        public uint PostEvent(string eventName, uint flags = 0, object callback = null, object cookie = null, bool followListener = false)
        {
            uint playingId = ++_nextPlayingId;
            _playing[playingId] = eventName;
            return playingId;
        }

        public void Stop(uint playingId)
        {
            _playing.Remove(playingId);
        }
    }
}
