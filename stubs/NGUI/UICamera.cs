// Stand-in for NGUI's UICamera: the UI camera's event mask, the first UI camera, and the camera that
// handles the current event (set by the host).
using UnityEngine;

public class UICamera : MonoBehaviour
{
    /// <summary>The camera that sent the current event (NGUI sets it while it handles input).</summary>
    public static Camera currentCamera;

    public LayerMask eventReceiverMask = -1;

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
