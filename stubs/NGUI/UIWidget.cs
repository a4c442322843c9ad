// Stand-in for NGUI's UIWidget: a rectangle of width by height centred on its transform, with colour,
// alpha and depth.
using UnityEngine;

public class UIWidget : UIRect
{
    public Color color = Color.white;
    public int width = 100;
    public int height = 100;
    public int depth;

    public Transform cachedTransform { get { return transform; } }

    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }

    /// <summary>The corners in the widget's own space.</summary>
    public Vector3[] localCorners
    {
        get
        {
            float x = width * 0.5f, y = height * 0.5f;
            return new[] { new Vector3(-x, -y, 0f), new Vector3(-x, y, 0f), new Vector3(x, y, 0f), new Vector3(x, -y, 0f) };
        }
    }

    public override Vector3[] worldCorners
    {
        get
        {
            Vector3[] corners = localCorners;
            for (int i = 0; i < corners.Length; i++)
            {
                corners[i] = transform.TransformPoint(corners[i]);
            }
            return corners;
        }
    }
}
