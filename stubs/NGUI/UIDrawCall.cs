// Stand-in for NGUI's UIDrawCall: an enabled draw call is on the active list.
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
    public static BetterList<UIDrawCall> activeList = new BetterList<UIDrawCall>();

    private void OnEnable()
    {
        activeList.Add(this);
    }

    private void OnDisable()
    {
        activeList.Remove(this);
    }
}
