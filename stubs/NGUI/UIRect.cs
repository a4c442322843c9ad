// Stand-in for NGUI's UIRect and UIWidgetContainer: a rectangle's world corners (bottom-left, top-left,
// top-right, bottom-right) and the plain base of widget containers.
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
