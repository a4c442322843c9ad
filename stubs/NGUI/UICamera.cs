// Stand-in for NGUI's UICamera: the UI camera's event mask, the first UI camera, and the state of the
// event being handled (the camera, touch, position and object), which NGUI sets while it handles input
// and the host or a test sets here.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    /// <summary>The camera that sent the current event (NGUI sets it while it handles input).</summary>
    public static Camera currentCamera;

    public class MouseOrTouch
    {
        public Vector2 pos;
    }

    public static UICamera current;
    public static MouseOrTouch currentTouch = new MouseOrTouch();
    public static Vector2 lastEventPosition;
    public static GameObject selectedObject;

    public LayerMask eventReceiverMask = -1;

    /// <summary>The camera of the first UI camera.</summary>
    public static Camera mainCamera
    {
        get
        {
            UICamera ui = first;
            return ui == null ? null : ui.GetComponent<Camera>();
        }
    }

    /// <summary>The first active UI camera in the scene.</summary>
    public static UICamera first
    {
        get
        {
            foreach (UICamera c in FindObjectsOfType<UICamera>())
            {
                return c;
            }
            return null;
        }
    }
}
