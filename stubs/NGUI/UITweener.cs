// Stand-in for NGUI's tweens (UITweener, TweenHeight, TweenPosition, TweenScale): a tween moves its
// value from "from" to "to" over its duration, frame by frame, then disables itself and calls onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    private float _factor;

    protected abstract void OnUpdate(float factor);

    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
        tween.duration = duration;
        tween._factor = 0f;
        tween.enabled = true;
        if (duration <= 0f)
        {
            tween.Sample(1f);
        }
        return tween;
    }

    /// <summary>
    /// Advances by scaled Time.deltaTime with no delay, curve or loop style; NGUI's tweener ignores
    /// time scale by default and supports those options.
    /// </summary>
    private void Update()
    {
        Sample(duration > 0f ? _factor + Time.deltaTime / duration : 1f);
    }

    private void Sample(float factor)
    {
        _factor = Mathf.Clamp01(factor);
        OnUpdate(_factor);
        if (_factor >= 1f)
        {
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }

    /// <summary>Starts the tween again from its beginning.</summary>
    public void ResetToBeginning()
    {
        _factor = 0f;
        OnUpdate(0f);
    }
}

public class TweenHeight : UITweener
{
    public int from;
    public int to;

    protected override void OnUpdate(float factor)
    {
        GetComponent<UIWidget>().height = Mathf.RoundToInt(from + (to - from) * factor);
    }

    public static TweenHeight Begin(UIWidget widget, float duration, int height)
    {
        TweenHeight tween = Begin<TweenHeight>(widget.gameObject, duration);
        tween.from = widget.height;
        tween.to = height;
        return tween;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor)
    {
        transform.localPosition = Vector3.Lerp(from, to, factor);
    }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tween = Begin<TweenPosition>(go, duration);
        tween.from = go.transform.localPosition;
        tween.to = pos;
        return tween;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor)
    {
        transform.localScale = Vector3.Lerp(from, to, factor);
    }
}
