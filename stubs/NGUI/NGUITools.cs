// Stand-in for NGUI's NGUITools: the helpers the project calls.
using UnityEngine;

public static class NGUITools
{
    /// <summary>Puts the object and all its children on the layer.</summary>
    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        for (int i = 0; i < go.transform.childCount; i++)
        {
            SetLayer(go.transform.GetChild(i).gameObject, layer);
        }
    }

    /// <summary>The component on the object itself or its nearest parent.</summary>
    public static T FindInParents<T>(Transform trans) where T : Component
    {
        for (Transform t = trans; t != null; t = t.parent)
        {
            T c = t.GetComponent<T>();
            if (c != null)
            {
                return c;
            }
        }
        return null;
    }

    public static void SetActive(GameObject go, bool state)
    {
        go.SetActive(state);
    }

    public static void SetActiveSelf(GameObject go, bool state)
    {
        go.SetActive(state);
    }

    /// <summary>Adds a box collider the size of the object's widget.</summary>
    public static BoxCollider AddWidgetCollider(GameObject go, bool considerInactive)
    {
        BoxCollider box = go.GetComponent<BoxCollider>() ?? go.AddComponent<BoxCollider>();
        UIWidget widget = go.GetComponent<UIWidget>();
        box.size = widget == null ? Vector3.zero : new Vector3(widget.width, widget.height, 0f);
        return box;
    }
}
