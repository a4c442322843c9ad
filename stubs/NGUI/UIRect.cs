// Stand-in for NGUI's UIRect, UIWidgetContainer and UIScrollView: a rectangle's world corners (bottom-left,
// top-left, top-right, bottom-right), the plain base of widget containers, and the scroll view's Movement.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public abstract Vector3[] worldCorners { get; }
}

public class UIWidgetContainer : MonoBehaviour
{
}

public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
    }
}
