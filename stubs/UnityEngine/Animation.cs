// Stand-in for Unity's legacy UnityEngine.Animation: it knows its clips' lengths and which clip is
// playing, from the loop's time (no skinning or sampling).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length;
        public WrapMode wrapMode = WrapMode.Once;
    }

    public class AnimationState
    {
        internal AnimationClip clip;
        internal float startTime = -1f;

        public string name { get; internal set; }
        public float length { get { return clip.length; } }
        public float time { get { return startTime < 0f ? 0f : Time.time - startTime; } }

        internal bool playing
        {
            get { return startTime >= 0f && (clip.wrapMode == WrapMode.Loop || time < clip.length); }
        }
    }

    public class Animation : Behaviour, IEnumerable
    {
        private readonly List<AnimationState> _states = new List<AnimationState>();

        public void AddClip(AnimationClip clip, string newName)
        {
            _states.RemoveAll(s => s.name == newName);
            _states.Add(new AnimationState { name = newName, clip = clip });
        }

        public AnimationState this[string name] { get { return _states.Find(s => s.name == name); } }

        public AnimationClip GetClip(string name)
        {
            AnimationState state = this[name];
            return state == null ? null : state.clip;
        }

        public bool isPlaying { get { return _states.Exists(s => s.playing); } }

        public bool IsPlaying(string name)
        {
            AnimationState state = this[name];
            return state != null && state.playing;
        }

        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }

        /// <summary>Starts the clip from its beginning, stopping the others (one layer here).</summary>
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState state = this[animation];
            if (state == null)
            {
                return false;
            }
            Stop();
            state.startTime = Time.time;
            return true;
        }

        public void CrossFade(string animation, float fadeLength) { Play(animation); }

        public void Stop()
        {
            foreach (AnimationState s in _states)
            {
                s.startTime = -1f;
            }
        }

        public IEnumerator GetEnumerator() { return _states.GetEnumerator(); }
    }

    public enum PlayMode
    {
        StopSameLayer = 0,
        StopAll = 4,
    }

    public enum WrapMode
    {
        Once = 1,
        Loop = 2,
    }
}
