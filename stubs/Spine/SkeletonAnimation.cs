// Stand-in for Spine's SkeletonAnimation and its AnimationState (no skeleton is drawn).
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
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            return new TrackEntry { Animation = animationName, Loop = loop };
        }
    }
}
