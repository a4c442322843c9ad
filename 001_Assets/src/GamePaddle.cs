/*
 * Runs an on-screen joystick from touch input and turns finger drags into movement-direction
 * events. ProcStartPress picks a newly began touch, optionally only inside a half-screen collider,
 * records where it landed, moves the hidden sprite group there and marks the stick pressed.
 * Per-frame Update tracks that finger. After it moves past StartDragValue, dragging starts, the
 * sprites show, and the knob follows the finger offset, clamped to MaxDistance. The normalized
 * direction is stored as a pending value, which the PaddleUpdateDelta timer flushes as a
 * MoveSyncPaddleMove event, or flushes at once on the first send after a press. CheckPressEnd
 * calls Stop when the finger lifts, which queues a zero direction.
 */
using System;
using Assets.Plugins.Common;
using Assets.Scripts.Framework.ScheduleService;
using static Assets.Scripts.Logic.Declare.EventDeclare;
using Assets.Scripts.Logic.Declare;
using Assets.Scripts.Framework.EventService;
using UnityEngine;

public class GamePaddle : IScheduleHandler
{
    /// <summary>
    /// MaxDistance is the largest knob offset from the touch origin, in the same screen-pixel units
    /// as the touch delta.
    /// </summary>
    public const float MaxDistance = 80;
    public int PressingFingerId;
    public Vector3 Direction;
    /** 为了保证直径一直与速度一致，每次方向都是最新的 */
    public Vector3 LastDirection;
    public Vector3 PaddlePosition;
    public Vector3 OriPaddlePos;
    public Camera UiCamera;
    public bool IsInit;
    public bool IsPressing;
    public bool IsStartDraging;
    /// <summary>
    /// StartDragValue is compared with a squared pixel distance, so 0.01 means a move of more than
    /// 0.1 pixel starts a drag.
    /// </summary>
    public float StartDragValue = 0.01f;
    public UISprite[] AllSpriteGroup;
    /// <summary>
    /// These alpha arrays are read by sprite index, in step with AllSpriteGroup.
    /// </summary>
    public float[] normalSpriteAlpha = { 0.7f, 0.5f, 1f, 1f };
    public float[] selectSpriteAlpha = { 1f, 1f, 1f, 1f };
    public UIWidget PaddingWidget;
    public GameObject SpriteGroupGo;
    public Vector2 StartTouchPos;
    /// <summary>
    /// PaddleUpdateDelta is read only in Initialize, so changing it later does not change the flush
    /// timer.
    /// </summary>
    public int PaddleUpdateDelta = 50;
    public float MinPaddleMagnitude = 0.1f;

    private float _minPaddleMagnitude;
    /// <summary>
    /// Once SetMinPaddleMagnitude is called, _minPaddleMagnitude replaces the public
    /// MinPaddleMagnitude. Initialize clears this again.
    /// </summary>
    private bool _selfDefinedMinPaddleMagnitude;

    private Vector3 _gamePaddleDir;
    /// <summary>
    /// The dirty flag lets RealSendPaddleEvent send each new direction once instead of on every
    /// timer tick.
    /// </summary>
    private bool _gamePaddleDirDirty;

    public BoxCollider HalfScreenCollider;
    public bool IsHalfScreen;
    public bool Enable = true;

    //第一次按下时立即发送方向
    private bool _sendPaddleEventImmedately;

    public void Initialize(GameObject spriteGroupGo, UIWidget paddingWidget)
    {

        Direction = Vector3.zero;
        LastDirection = Vector3.zero;
        PaddlePosition = Vector3.zero;
        PressingFingerId = -1;
        UiCamera = UICamera.currentCamera;
        IsInit = true;
        IsPressing = false;
        IsStartDraging = false;
        AllSpriteGroup = spriteGroupGo.ExtGetComponentsInChildren<UISprite>(false);
        PaddingWidget = paddingWidget;
        SpriteGroupGo = spriteGroupGo;
        // The timer flushes pending directions, and AddUpdate makes OnScheduleHandle call Update
        // each frame.
        this.AddTimer(PaddleUpdateDelta);
        this.AddUpdate(false);
        if (AllSpriteGroup != null)
        {
            for (int i = 0; i < AllSpriteGroup.Length; i++)
            {
                if (AllSpriteGroup[i] != null)
                {
                    Color tempColor = AllSpriteGroup[i].color;
                    tempColor.a = normalSpriteAlpha[i];
                    AllSpriteGroup[i].color = tempColor;
                }
            }
        }
        // OriPaddlePos is captured so Stop and Uninitialize can return the sprite group to where
        // it started.
        OriPaddlePos = SpriteGroupGo.transform.position;

        _minPaddleMagnitude = 0f;
        _selfDefinedMinPaddleMagnitude = false;
        _gamePaddleDirDirty = false;
    }

    public void Uninitialize()
    {
        // Any direction still pending is sent before the schedules are removed, so no final change
        // is lost.
        RealSendPaddleEvent();
        IsInit = false;
        IsPressing = false;
        IsStartDraging = false;
        SpriteGroupGo.transform.position = OriPaddlePos;
        UiCamera = null;
        AllSpriteGroup = null;
        this.RemoveAllSchedule();
    }

    public void SetHalfScreenCollider(BoxCollider halfScreenCollider)
    {
        HalfScreenCollider = halfScreenCollider;
    }

    public void SetHalfScreen(bool isHalfScreen)
    {
        IsHalfScreen = isHalfScreen;
    }

    /// <summary>
    /// 遥感最小触发距离
    /// </summary>
    /// <param name="value"></param>
    public void SetMinPaddleMagnitude(float value)
    {
        _selfDefinedMinPaddleMagnitude = true;
        _minPaddleMagnitude = value;
    }

    /// <summary>
    /// 获取摇杆输入数据
    /// </summary>
    /// <returns></returns>
    public Vector3 GetDirection()
    {
        return Direction;
    }

    public void SetEnable(bool enable)
    {
        Enable = enable;
        if (!enable)
        {
            // Queuing zero and flushing at once tells listeners to stop right away instead of on
            // the next tick.
            SetGamePaddleDir(Vector3.zero);
            RealSendPaddleEvent();
        }
    }

    public void CheckPressEnd()
    {
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                // The press stays alive while the tracked finger is present in any phase except
                // Ended. Having no touches at all means Stop.
                if (Input.touches[i].fingerId == PressingFingerId && Input.touches[i].phase != TouchPhase.Ended)
                {
                    return;
                }
            }
        }
        Stop();
    }

    public void Stop()
    {
        if (IsPressing)
        {
            // These resets run only while pressing. ResetPaddlePositon queues a zero direction,
            // which goes out on the next timer flush.
            LastDirection = Vector3.zero;
            SetPressing(false);
            ResetPaddlePositon();
            PressingFingerId = -1;
        }
        if (IsStartDraging)
        {
            SetDraging(false);
        }
    }

    public void OnScheduleHandle(ScheduleType type, uint id)
    {
        //move sync的速度是单向的不需要靠9键的持续发送来维持
        //所以可以saving更多的流量
        if (type == ScheduleType.Timer)
        {
            // Timer ticks only flush a changed direction, so an unchanged direction is not resent.
            RealSendPaddleEvent();
        }
        else if (type == ScheduleType.Updator)
        {
            Update();
        }
    }

    public void RealSendPaddleEvent()
    {
        if (_gamePaddleDirDirty)
        {
            Singleton<EventService>.GetInstance().SendEvent(EventId.MoveSyncPaddleMove,
                new MoveSyncPaddleMoveArg(){ Dirction = _gamePaddleDir});
            _gamePaddleDirDirty = false;
        }
    }

    public void Update()
    {
        if (!Enable)
        {
            return;
        }

        if (!IsInit)
        {
            return;
        }

        if (IsPressing)
        {
            UpdatePaddlePosition();
            if (IsStartDraging)
            {
                //获取遥杆方向
                Vector3 movement = GetDirection();
                // The magnitude is the raw pixel offset from the touch origin. With the default
                // 0.1, an offset of (3, 0) becomes (1, 0, 0), while a smaller offset resends
                // LastDirection.
                if (movement.magnitude >
                    (_selfDefinedMinPaddleMagnitude ? _minPaddleMagnitude : MinPaddleMagnitude))
                {
                    movement.Normalize();
                    LastDirection = movement;
                    SendEvent(movement);
                }
                else
                {
                    SendEvent(LastDirection);
                }
            }
            // CheckPressEnd runs after the position update, so a finger lifted this frame ends the
            // press after its last position is used.
            CheckPressEnd();
        }
    }

    public void SetGamePaddleDir(Vector3 dir)
    {
        _gamePaddleDir = dir;
        _gamePaddleDirDirty = true;
    }

    public void SendEvent(Vector3 v)
    {
        SetGamePaddleDir(v);

        // The flag is set by ProcStartPress, so only the first send after a press skips the timer
        // wait.
        if (_sendPaddleEventImmedately)
        {
            RealSendPaddleEvent();
            _sendPaddleEventImmedately = false;
        }
    }

    /// <summary>
    /// 更新移动方向及力度
    /// </summary>
    public void UpdatePaddlePosition()
    {
        if (PaddingWidget != null)
        {
            Vector3 pressingPos = new Vector3();
            bool catchPressingPos = false;
            if (PressingFingerId > -1)
            {
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch touch = Input.GetTouch(i);
                    if (touch.fingerId == PressingFingerId)
                    {
                        pressingPos = touch.position;
                        catchPressingPos = true;
                        break;
                    }
                }
            }
            // If the tracked finger is absent this frame, nothing moves. CheckPressEnd in Update
            // then ends the press.
            if (!catchPressingPos)
            {
                return;
            }

            if (IsStartDraging)
            {
                Vector2 movePos = new Vector2(pressingPos.x, pressingPos.y);
                Vector2 changePos = movePos - StartTouchPos;
                // Direction holds the unnormalized pixel delta, which GetDirection returns as is.
                Direction.Set(changePos.x, changePos.y, 0);
                Vector3 normalMovePos = Direction;
                normalMovePos.Normalize();
                // Example: start (100, 100) and finger (200, 160) give a delta of (100, 60) and a
                // distance of about 116.6, clamped to 80, so the knob sits near (68.6, 41.2).
                float newDistance = Mathf.Min(Vector2.Distance(movePos, StartTouchPos), MaxDistance);
                PaddlePosition = normalMovePos * newDistance;
                PaddingWidget.cachedTransform.localPosition = PaddlePosition;
            }
            else
            {
                Vector2 curPos = new Vector2(pressingPos.x, pressingPos.y);
                Vector2 changePos = StartTouchPos - curPos;
                if (changePos.sqrMagnitude > StartDragValue)
                {
                    // Direction is zeroed when dragging starts, and the first real delta is
                    // computed on the next Update.
                    Direction.Set(0, 0, 0);
                    SetDraging(true);
                    // The sprite group was hidden in ProcStartPress and only appears once the drag
                    // threshold is passed.
                    SpriteGroupGo.SetActive(true);
                }
            }
        }
    }

    private void ResetPaddlePositon()
    {
        SpriteGroupGo.transform.position = OriPaddlePos;
        if (PaddingWidget != null)
        {
            PaddingWidget.cachedTransform.localPosition = Vector3.zero;
        }
        SetGamePaddleDir(Vector3.zero);
    }

    /// <summary>
    /// 获取hud区域的touch事件,游戏世界区域的touch时间不需要处理
    /// </summary>
    /// <returns></returns>
    public int GetCurFingerId()
    {
        // GetCurFingerId returns the first touch in its Began phase, or -1 if there is none.
        int fingerId = -1;
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.touches[i];
                int tmpFingerId = touch.fingerId;
                if (touch.phase == TouchPhase.Began)
                {
                    if (IsHalfScreen && HalfScreenCollider)
                    {
                        Vector3 pos = touch.position;
                        Vector3 worldPoint = UICamera.currentCamera.ScreenToWorldPoint(pos);
                        // Zeroing z checks containment only in the UI plane, whatever depth the
                        // camera conversion produced.
                        worldPoint.z = 0;
                        Bounds bounds = HalfScreenCollider.bounds;
                        if (!bounds.Contains(worldPoint))
                        {
                            continue;
                        }
                    }

                    fingerId = tmpFingerId;
                    break;
                }
            }
        }
        
        return fingerId;
    }

    public void ProcPreStartPress()
    {
        
    }

    public void ProcStartPress()
    {
        // PressingFingerId is overwritten even with -1, so a press outside the allowed area clears
        // any earlier finger.
        PressingFingerId = GetCurFingerId();

        //在遥感规定区域按下时准备按压遥感
        if (PressingFingerId < 0)
        {
            return;
        }

        Vector3 pressingPos = new Vector3();
        bool catchPressingPos = false;

        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            if (touch.fingerId == PressingFingerId)
            {
                pressingPos = touch.position;
                catchPressingPos = true;
                break;
            }
        }
        if (!catchPressingPos)
        {
            return;
        }
        // StartTouchPos keeps only x and y. All later deltas are measured from it in screen
        // pixels.
        StartTouchPos = pressingPos;

        //将遥感图片设置到被按压的最初位置
        SpriteGroupGo.transform.position = UICamera.currentCamera.ScreenToWorldPoint(StartTouchPos);
        // The sprite group stays hidden until UpdatePaddlePosition sees the drag threshold
        // crossed.
        SpriteGroupGo.SetActive(false);

        //立即发送方向
        _sendPaddleEventImmedately = true;
        SetPressing(true);
    }

    /** 按下 */
    public void SetPressing(bool value)
    {
        IsPressing = value;
    }

    /** 开始拖拽 */
    public void SetDraging(bool value)
    {
        IsStartDraging = value;
        // The alpha set follows the new drag state, so Stop restores the normal alphas.
        float[] tempSpriteAlpha = IsStartDraging ? selectSpriteAlpha : normalSpriteAlpha;
        if (AllSpriteGroup != null)
        {
            for (int i = 0; i < AllSpriteGroup.Length; i++)
            {
                if (AllSpriteGroup[i] != null)
                {
                    Color tempColor = AllSpriteGroup[i].color;
                    tempColor.a = tempSpriteAlpha[i];
                    AllSpriteGroup[i].color = tempColor;
                }
            }
        }

        // The event fires on every call, including the false sent when Stop ends a drag.
        Singleton<EventService>.GetInstance().SendEvent(EventId.GamrPaddleDraging, new GamrPaddleDragingArg()
        {
            IsDraging = this.IsStartDraging
        });
    }

    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        // Both arguments are ignored, and only the pressed state decides the result.
        return IsPressing;
    }

    // 界面点击事件
    public void SettingClick()
    {
        Singleton<EventService>.GetInstance().SendEvent(EventId.MoveSyncOpenSetting);
    }
}
