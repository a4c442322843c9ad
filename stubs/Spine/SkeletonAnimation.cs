// Stand-in for Spine's SkeletonAnimation: its animation state remembers each track's animation (no skeleton is drawn).
using System.Collections.Generic;
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
    public Spine.AnimationState state = new Spine.AnimationState();
}

namespace Spine
{
    public class TrackEntry
    {
        public string Animation;
        public bool Loop;
    }

    public class AnimationState
    {
        private readonly Dictionary<int, TrackEntry> _tracks = new Dictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            var entry = new TrackEntry { Animation = animationName, Loop = loop };
            _tracks[trackIndex] = entry;
            return entry;
        }
    }
}
