// Stand-in for NGUI's UIWidget: a widget's colour, alpha and size.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int width = 100;
    public int height = 100;

    public Transform cachedTransform { get { return transform; } }

    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }
}
