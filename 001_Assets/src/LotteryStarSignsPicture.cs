/*
 * Fades a star sign picture in or out by animating the alpha of its material's _TintColor along
 * inspector curves. SetMeshRenderer has to supply the renderer first; without it, Update returns
 * before advancing time, so a started fade stays pending. Start takes each curve's length from the
 * time of its last key.
 */
using UnityEngine;

public class LotteryStarSignsPicture : MonoBehaviour
{
    protected enum State
    {
        None = 0,
        FadeIning,
        FadeInEnd,
        FadeOuting,
        FadeOutEnd
    }

    public AnimationCurve fadeInCurve;
    public AnimationCurve fadeOutCurve;

    private MeshRenderer _pictureMr;
    private float _fadedTime = 0.0f;      // 新生成时间(已计算)
    private float _fadeInTotalTime = 0.0f;
    private float _fadeOutTotalTime = 0.0f;
    private State _curState;    // 当前状态类型
    private System.Action _fadeInEndHandler;      // 重复利用的回调
    private System.Action _fadeOutEndHandler;      // 重复利用的回调

    public void SetMeshRenderer(MeshRenderer renderer)
    {
        _pictureMr = renderer;
    }

    public void BeginFadeInAni(System.Action endhandler)
    {
        _fadeInEndHandler = endhandler;
        _curState = State.FadeIning;
        _fadedTime = 0.0f;
    }

    public void BeginFadeOutAni(System.Action handler)
    {
        _curState = State.FadeOuting;
        _fadedTime = 0.0f;
        _fadeOutEndHandler = handler;
    }

    public void ForceFadeOut()
    {
        // Only stops the animation: the current tint stays as it is and no handler is called.
        _curState = State.FadeOutEnd;
    }

    void Start()
    {
        if (fadeInCurve != null)
        {
            _fadeInTotalTime = fadeInCurve.keys[fadeInCurve.length - 1].time;
        }

        if (fadeOutCurve != null)
        {
            _fadeOutTotalTime = fadeOutCurve.keys[fadeOutCurve.length - 1].time;
        }
    }

    void Update()
    {
        if (_curState == State.None || _curState == State.FadeInEnd || _curState == State.FadeOutEnd)
        {
            return;
        }

        if (_curState == State.FadeIning)
        {
            if (_pictureMr == null)
            {
                return;
            }

            _fadedTime += Time.deltaTime;
            // Reading material gives this renderer its own material instance. Alpha is half the
            // curve value, so a curve peaking at 1 reaches 0.5.
            _pictureMr.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, (0.5f * fadeInCurve.Evaluate(_fadedTime))));
            // The fade-in handler fires at the halfway point, not at the end. With a curve ending
            // at 1 s, it runs once at about 0.5 s while the fade continues to 1 s.
            if (_fadeInEndHandler != null && _fadedTime >= (_fadeInTotalTime / 2.0f))
            {
                if (_fadeInEndHandler != null)
                {
                    _fadeInEndHandler();
                    _fadeInEndHandler = null;
                }
            }

            if (_fadedTime >= _fadeInTotalTime)
            {
                _curState = State.FadeInEnd;   
            }
            return;
        }

        if (_curState == State.FadeOuting)
        {
            if (_pictureMr == null)
            {
                return;
            }

            // Fade-out counts up from 0 on its own curve and uses a different tint colour from the
            // fade-in.
            _fadedTime += Time.deltaTime;
            _pictureMr.material.SetColor("_TintColor", new Color(0.47058824f, 0.43529412f, 0.34901962f, (0.5f * fadeOutCurve.Evaluate(_fadedTime))));
            if (_fadedTime >= _fadeOutTotalTime)
            {
                _curState = State.FadeOutEnd;
                // The state is set to finished before the handler runs, and the handler is then
                // cleared so it fires once.
                if (_fadeOutEndHandler != null)
                {
                    _fadeOutEndHandler();
                    _fadeOutEndHandler = null;
                }
            }

            return;
        }
    }

    void OnDestroy()
    {
        _fadeInEndHandler = null;
        _fadeOutEndHandler = null;
    }
}
