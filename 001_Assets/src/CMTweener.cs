/*
 * Restarts every tween component on this object by resetting each one to its beginning and
 * enabling it.
 */
using UnityEngine;

/// <summary>
/// 补间组：Play 从头播放同一物体上的所有补间
/// </summary>
public class CMTweener : MonoBehaviour
{
    public void Play()
    {
        foreach (UITweener tween in GetComponents<UITweener>())
        {
            tween.ResetToBeginning();
            tween.enabled = true;
        }
    }
}
