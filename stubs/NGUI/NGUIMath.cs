// Stand-in for NGUI's NGUIMath: the bounds of the enabled widgets under a transform, in its local space.
using UnityEngine;

/// <summary>
/// Encapsulates the local-space corners of each enabled widget under the transform, and gives a
/// zero box at the origin when there are none.
/// </summary>
public static class NGUIMath
{
    public static Bounds CalculateRelativeWidgetBounds(Transform trans)
    {
        bool any = false;
        var bounds = new Bounds(Vector3.zero, Vector3.zero);
        foreach (UIWidget widget in trans.GetComponentsInChildren<UIWidget>())
        {
            if (!widget.enabled)
            {
                continue;
            }
            foreach (Vector3 corner in widget.worldCorners)
            {
                Vector3 local = trans.InverseTransformPoint(corner);
                if (!any)
                {
                    bounds = new Bounds(local, Vector3.zero);
                    any = true;
                }
                else
                {
                    bounds.Encapsulate(local);
                }
            }
        }
        return bounds;
    }
}
