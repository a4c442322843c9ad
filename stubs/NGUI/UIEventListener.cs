// Stand-in for NGUI's UIEventListener: calls its delegates when NGUI's camera sends the object
// OnPress, OnDrag and OnClick.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    /// <summary>
    /// Only click, press and drag are relayed, while NGUI's listener also offers hover, select,
    /// scroll and other delegates.
    /// </summary>
    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public VectorDelegate onDrag;

    public static UIEventListener Get(GameObject go)
    {
        return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
    }

    private void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    private void OnPress(bool isPressed)
    {
        if (onPress != null)
        {
            onPress(gameObject, isPressed);
        }
    }

    private void OnDrag(Vector2 delta)
    {
        if (onDrag != null)
        {
            onDrag(gameObject, delta);
        }
    }
}
