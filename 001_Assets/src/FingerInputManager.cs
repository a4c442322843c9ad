/*
 * Reads the device touches each frame, tracks every finger by id and raises static events. A
 * finger raises down when first seen and drag begin once it moves past the threshold from its
 * start. While dragging it raises moves with per-frame deltas, then drag end and up when the touch
 * ends or is cancelled. Separately, the first two touches in the array drive pinch state: their
 * distance is compared with the distance when a touch began. Once it changes by more than the same
 * threshold, pinch begin, move and end follow. The events are static, so every instance raises
 * them to the same subscribers.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 手势层：每帧把设备触摸转换为按下、抬起、拖拽开始/移动/结束与双指捏合开始/移动/结束事件；
/// 单指移动超过阈值开始拖拽，双指间距变化超过阈值开始捏合
/// </summary>
public class FingerInputManager : MonoBehaviour
{
    public delegate void FingerDownEventHandler(int fingerIndex, Vector2 fingerPos);
    public delegate void FingerUpEventHandler(int fingerIndex, Vector2 fingerPos, float timeHeldDown);
    public delegate void FingerDragBeginEventHandler(int fingerIndex, Vector2 fingerPos, Vector2 startPos);
    public delegate void FingerDragMoveEventHandler(int fingerIndex, Vector2 fingerPos, Vector2 delta);
    public delegate void FingerDragEndEventHandler(int fingerIndex, Vector2 fingerPos);
    public delegate void PinchEventHandler(Vector2 fingerPos1, Vector2 fingerPos2);
    public delegate void PinchMoveEventHandler(Vector2 fingerPos1, Vector2 fingerPos2, float delta);

    public static event FingerDownEventHandler OnFingerDown;
    public static event FingerUpEventHandler OnFingerUp;
    public static event FingerDragBeginEventHandler OnFingerDragBegin;
    public static event FingerDragMoveEventHandler OnFingerDragMove;
    public static event FingerDragEndEventHandler OnFingerDragEnd;
    public static event PinchEventHandler OnPinchBegin;
    public static event PinchMoveEventHandler OnPinchMove;
    public static event PinchEventHandler OnPinchEnd;

    /// <summary>
    /// 移动超过该像素距离才算拖拽
    /// </summary>
    public float DragThreshold = 5f;

    /// <summary>
    /// Per-finger record: where the finger went down, its position last frame, when it went down,
    /// and whether it has passed the drag threshold.
    /// </summary>
    private class Finger
    {
        public Vector2 StartPos;
        public Vector2 LastPos;
        public float DownTime;
        public bool Dragging;
    }

    /// <summary>
    /// Fingers currently down, keyed by touch fingerId. An entry is added on the first non-ending
    /// touch and removed when that touch ends.
    /// </summary>
    private readonly Dictionary<int, Finger> _fingers = new Dictionary<int, Finger>();
    private bool _pinching;
    /// <summary>
    /// _startGap is the two-finger distance when either touch began. _pinchGap is the distance last
    /// reported, which is the base for the next move delta.
    /// </summary>
    private float _startGap;
    private float _pinchGap;

    private void Update()
    {
        Touch[] touches = Input.touches;
        foreach (Touch touch in touches)
        {
            UpdateFinger(touch);
        }
        UpdatePinch(touches);
    }

    private void UpdateFinger(Touch touch)
    {
        Finger finger;
        if (!_fingers.TryGetValue(touch.fingerId, out finger))
        {
            // A finger first seen already ending is ignored, so neither down nor up is raised for
            // it.
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                return;
            }
            finger = new Finger { StartPos = touch.position, LastPos = touch.position, DownTime = Time.time };
            _fingers.Add(touch.fingerId, finger);
            if (OnFingerDown != null)
            {
                OnFingerDown(touch.fingerId, touch.position);
            }
        }
        // Distance is measured from the start position, not from last frame, so slow movement
        // still starts a drag. With a threshold of 5, a finger 6 pixels from where it went down
        // begins dragging.
        if (!finger.Dragging && (touch.position - finger.StartPos).magnitude > DragThreshold)
        {
            finger.Dragging = true;
            if (OnFingerDragBegin != null)
            {
                OnFingerDragBegin(touch.fingerId, touch.position, finger.StartPos);
            }
        }
        // The movement that begins a drag is also reported as a move in the same frame, with the
        // delta from the last position.
        if (finger.Dragging && touch.position != finger.LastPos && OnFingerDragMove != null)
        {
            OnFingerDragMove(touch.fingerId, touch.position, touch.position - finger.LastPos);
        }
        // Updated every frame, even before dragging, so the first move delta covers only the
        // latest frame.
        finger.LastPos = touch.position;
        if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
        {
            // The finger is removed before its events fire, and drag end is always raised before
            // up.
            _fingers.Remove(touch.fingerId);
            if (finger.Dragging && OnFingerDragEnd != null)
            {
                OnFingerDragEnd(touch.fingerId, touch.position);
            }
            if (OnFingerUp != null)
            {
                // Held time is game time since down: down at 3.2 s and up at 3.9 s gives 0.7 s.
                OnFingerUp(touch.fingerId, touch.position, Time.time - finger.DownTime);
            }
        }
    }

    private void UpdatePinch(Touch[] touches)
    {
        // Only array positions 0 and 1 are checked, whatever their finger ids are.
        bool twoDown = touches.Length >= 2 && touches[0].phase != TouchPhase.Ended && touches[1].phase != TouchPhase.Ended
            && touches[0].phase != TouchPhase.Canceled && touches[1].phase != TouchPhase.Canceled;
        if (!twoDown)
        {
            if (_pinching)
            {
                _pinching = false;
                if (OnPinchEnd != null)
                {
                    // End positions come from whichever touches remain this frame, or zero where
                    // fewer exist.
                    OnPinchEnd(touches.Length > 0 ? touches[0].position : Vector2.zero, touches.Length > 1 ? touches[1].position : Vector2.zero);
                }
            }
            return;
        }
        Vector2 p1 = touches[0].position, p2 = touches[1].position;
        float gap = Vector2.Distance(p1, p2);
        // The base distance resets whenever either touch begins. If both fingers were already down
        // when this component first saw them, _startGap keeps its earlier value.
        if (touches[0].phase == TouchPhase.Began || touches[1].phase == TouchPhase.Began)
        {
            _startGap = gap;
        }
        if (!_pinching)
        {
            // With a threshold of 5, fingers 100 apart at the start that reach 106 begin the
            // pinch, and _pinchGap becomes 106.
            if (Mathf.Abs(gap - _startGap) > DragThreshold)
            {
                _pinching = true;
                _pinchGap = gap;
                if (OnPinchBegin != null)
                {
                    OnPinchBegin(p1, p2);
                }
            }
        }
        else if (gap != _pinchGap)
        {
            // The delta is the change since the last report and is positive when the fingers
            // spread: going from 106 to 110 gives 4.
            float delta = gap - _pinchGap;
            _pinchGap = gap;
            if (OnPinchMove != null)
            {
                OnPinchMove(p1, p2, delta);
            }
        }
    }
}
