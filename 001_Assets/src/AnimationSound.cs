/*
 * Plays a sound event in step with a named clip of an Animation component. It posts the event at
 * once, posts it again on each matching timer callback while the clip still plays, and removes the
 * timer once the clip has stopped. StartAnimationSound must run first to set the fields and the
 * timer, and StopAnimationSound cancels it.
 */
using System;
using Assets.Plugins.Common;
using Assets.Scripts.Framework.AudioService;
using Assets.Scripts.Framework.ScheduleService;
using UnityEngine;

// 挂在动画父节点
public class AnimationSound : MonoBehaviour,IScheduleHandler
{
    private Animation _animationCpt;
    private string _targetAnimation;
    private string _audioName;
    /// <summary>
    /// ID of the current timer; 0 means none, so a callback carrying an older ID is ignored.
    /// </summary>
    private uint _scheduleID;

    public void StartAnimationSound(Animation animationCpt,string targetAnimation,string audioName)
    {
        _animationCpt = animationCpt;
        _targetAnimation = targetAnimation;
        _audioName = audioName;

        var animations = _animationCpt.GetEnumerator();
        while (animations.MoveNext())
        {
            var state = (AnimationState) animations.Current;
            if (_targetAnimation.Equals(state.name))
            {
                MonoSingleton<ScheduleService>.GetInstance().RemoveTimer(this);
                // The timer takes the clip length in whole milliseconds, truncated, so a 1.25 s
                // clip gives 1250. Removing any earlier timer first keeps one timer per component.
                _scheduleID = MonoSingleton<ScheduleService>.GetInstance().AddTimer((int) (state.length*1000), true,this);
                CheckVoice();
                break;
            }
        }
    }

    public void StopAnimationSound()
    {
        _scheduleID = 0;
        MonoSingleton<ScheduleService>.GetInstance().RemoveTimer(this);
    }

    public void OnScheduleHandle(ScheduleType type, uint id)
    {
        if (ScheduleType.Timer == type && _scheduleID == id)
        {
            CheckVoice();
        }
    }

    private  void CheckVoice()
    {
        if (!string.IsNullOrEmpty(_audioName) && _animationCpt != null && !string.IsNullOrEmpty(_targetAnimation))
        {
            if (_animationCpt.IsPlaying(_targetAnimation))
            {
                MonoSingleton<AudioService>.GetInstance().PostEvent(_audioName);
            }
            else
            {
                _scheduleID = 0;
                MonoSingleton<ScheduleService>.GetInstance().RemoveTimer(this);
            }
        }
    }
}
