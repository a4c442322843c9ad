/*
 * Plays a fade-in for a scroll view item. The widget is held transparent for Delay seconds and its
 * alpha then rises linearly over AlphaTime. After that, an offset transform slides from BaseOffset
 * to zero along a configured curve over Duration. The curve and audio come from one config object
 * shared by every instance, looked up or loaded in Awake. PlayFadeIn stops any running fade,
 * stores the new parameters and starts the coroutine. The finish callback runs when the coroutine
 * reaches its end, or at once if the object is inactive.
 */
using System;
using System.Collections;
using Assets.Plugins.Common;
using Assets.Plugins.Resource;
using UnityEngine;

public class CMScrollViewItemAnim : MonoBehaviour
{
    /// <summary>
    /// This is both the resource path that is loaded and the name given to the instantiated config
    /// object, which GameObject.Find searches for.
    /// </summary>
    public const string ConfigFilename = "Config/CMScrollViewConfig";

    public float Delay;
    public float AlphaTime;
    public float Duration;
    public Vector3 BaseOffset = Vector3.zero;

    public delegate void DelegateFinishCallback();

    /// <summary>
    /// The static fields are shared by every instance, and once the curve is set, LoadConfig no
    /// longer searches or loads.
    /// </summary>
    private static CMCurve _cmCurve; //曲线配置
    private static CMAudio _cmAudio;

    /// <summary>
    /// This transform is the one that slides. It can differ from this object's own transform, whose
    /// UIWidget is the one faded.
    /// </summary>
    private Transform _offsetTf;
    private string _coroutineName = "CMScrollViewAnim";
    private Coroutine _fadeInCoroutine = null;
    private DelegateFinishCallback _fadeInFinish;
    private Vector3 _smoothSpeed = Vector3.zero;

    protected void Awake()
    {
        LoadConfig();
    }

    public void SetFadeInFinishCallback(DelegateFinishCallback callback)
    {
        _fadeInFinish = callback;
    }

    /// <summary>
    /// Stop is called first so that a replay never leaves two coroutines moving the same transform.
    /// </summary>
    public void PlayFadeIn(Transform offsetTf, float delay, float alphaTime, float duration, Vector3 baseOffset)
    {
        Stop();
        _offsetTf = offsetTf;
        Delay = delay;
        AlphaTime = alphaTime;
        Duration = duration;
        BaseOffset = baseOffset;

        // Unity cannot start a coroutine on an inactive object, so the animation is skipped, the
        // callback fires at once, and the position is not reset.
        if (this.gameObject.activeSelf)
        {
            _fadeInCoroutine = StartCoroutine(FadeInAnim());
        }
        else
        {
            OnFadeInFinish();
        }
    }

    /// <summary>
    /// Stopping does not fire the finish callback and leaves alpha and position where the last
    /// frame put them.
    /// </summary>
    public void Stop()
    {
        if (_fadeInCoroutine != null)
        {
            StopCoroutine(_fadeInCoroutine);
            _fadeInCoroutine = null;
        }
    }

    private void LoadConfig()
    {
        // The static fields are filled only by a successful load, so if loading fails, later Awake
        // calls try again.
        if (_cmCurve == null)
        {
            var goPerformanceCfg = GameObject.Find(ConfigFilename);
            if (goPerformanceCfg == null)
            {
                var res = ResourceService.GetInstance().GetResource(ConfigFilename);
                if (null != res)
                {
                    goPerformanceCfg = (GameObject)res.Content.ExtInstantiate();
                    ResourceService.GetInstance().UnloadResource(res, true);
                }
                if (null != goPerformanceCfg)
                {
                    goPerformanceCfg.ExtDontDestroyOnLoad();
                }
            }


            if (goPerformanceCfg != null)
            {
                // The object is given the config path as its name, the same string the lookup
                // above uses.
                goPerformanceCfg.name = ConfigFilename;
                _cmCurve = goPerformanceCfg.ExtGetComponent<CMCurve>();
                _cmAudio = goPerformanceCfg.ExtGetComponent<CMAudio>();
            }
        }
    }

    private IEnumerator FadeInAnim()
    {
        if (null == transform)
        {
            yield break;
        }

        // The item is held at this starting offset through both the delay phase and the alpha
        // phase.
        Vector3 fixOffset = BaseOffset;

        var uiWidget = (transform.GetComponent(typeof(UIWidget)) as UIWidget);
        // Both the delay and the alpha phase need a positive AlphaTime and a UIWidget on this
        // object. Otherwise the delay is skipped too and the slide begins at once.
        if (AlphaTime > 0 && uiWidget != null)
        {
            uiWidget.alpha = 0f;

            float timer = 0;
            while (timer < Delay)
            {
                // Alpha and position are set again every frame in case something changed them
                // during the wait.
                if (uiWidget.alpha != 0f)
                {
                    uiWidget.alpha = 0f;
                }

                if (_offsetTf && _offsetTf.localPosition != fixOffset)
                {
                    _offsetTf.ExtSetLocalPosition(fixOffset);
                }

                timer += Time.deltaTime;

                // Yielding 1 waits one frame, the same as yielding null.
                yield return 1;
            }

            float alphaTimer = 0;
            while (alphaTimer < AlphaTime)
            {
                if (_offsetTf && _offsetTf.localPosition != fixOffset)
                {
                    _offsetTf.ExtSetLocalPosition(fixOffset);
                }
                if (uiWidget != null)
                {
                    // For example, with AlphaTime 0.5 and alphaTimer 0.25, alpha is 0.5. The last
                    // frame can stop short of 1, so alpha is set to 1 after the loop.
                    uiWidget.alpha = alphaTimer / AlphaTime;
                }
                alphaTimer += Time.deltaTime;
                yield return 1;
            }
            if (uiWidget != null)
            {
                uiWidget.alpha = 1f;
            }
        }

        Vector3 dir = -fixOffset;
        dir.Normalize();

        AnimationCurve ac = null;
        if (_cmCurve != null)
        {
            // Without this curve key the slide phase is skipped, and the transform snaps to zero.
            ac = _cmCurve.GetCurve("item.FadeIn");
        }

        // A Duration of zero or less also takes the snap branch, because the curve loop would
        // otherwise divide by it.
        if (Duration > 0 && ac != null)
        {
            float offsetTimer = 0;
            while (offsetTimer < Duration)
            {
                float t = offsetTimer / Duration;

                float evaluate = ac.Evaluate(t);
                // A curve value of 0 leaves the item at BaseOffset and 1 brings it to zero. For
                // example, BaseOffset (0,-100,0) with evaluate 0.3 gives (0,-70,0).
                Vector3 pos = BaseOffset * (1f - evaluate);
                if (_offsetTf && _offsetTf.localPosition != pos)
                {
                    _offsetTf.ExtSetLocalPosition(pos);
                }

                offsetTimer += Time.deltaTime;

                // The final frame can reach or overshoot Duration, so the position is pinned to zero
                // instead of to the curve value.
                if (offsetTimer >= Duration)
                {
                    if (_offsetTf && _offsetTf.localPosition != Vector3.zero)
                    {
                        _offsetTf.ExtSetLocalPosition(Vector3.zero);
                    }
                    break;
                }

                yield return 1;
            }
        }
        else
        {
            if (_offsetTf)
            {
                _offsetTf.ExtSetLocalPosition(Vector3.zero);
            }
        }

        // This is reached only when the coroutine runs to its end, so an interrupted fade never
        // reports finishing.
        OnFadeInFinish();

        yield return null;
    }

    private void OnFadeInFinish()
    {
        if (_fadeInFinish != null)
        {
            var func = _fadeInFinish;
            func();
        }
    }
}
