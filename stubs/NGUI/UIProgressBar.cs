// Stand-in for NGUI's UIProgressBar: a value kept between 0 and 1.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    private float _value;

    public float value
    {
        get { return _value; }
        set { _value = Mathf.Clamp01(value); }
    }
}
