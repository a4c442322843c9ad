/*
 * Runs a looping carousel driven by one float scroll position, where Value = mMinNum +
 * round(-scroll), so the scroll falls as the value rises. Awake records one resting pose per
 * ItemList slot in row order, and every slot except the one at the last pose forms a ring that
 * slides between those poses. Drags move the scroll directly. Releases and side clicks set a
 * rounded target that Update eases toward. Once the scroll has moved, Update places each ring
 * slot, relabels the slots that wrapped with a number or string from the range, and raises
 * onValueChange when the rounded value changes. Call SetData before scrolling so the range and
 * limits exist.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CMCycleScrollView : MonoBehaviour
{
    /// <summary>
    /// When true, values wrap past both ends and scrolling is unbounded. Otherwise the scroll and
    /// tween targets are held to the range.
    /// </summary>
    public Boolean mIsCircle;
    /// <summary>
    /// When set, presses and drags are ignored while the range holds one value (mMinNum ==
    /// mMaxNum).
    /// </summary>
    public Boolean mDisableDragIfFits;

    /// <summary>
    /// ItemList[0] must be the centre slot: Awake puts it at the middle pose and Start takes the
    /// click centre area from it.
    /// </summary>
    public CMCycleItem[] ItemList;

    public enum CalculateDepthType
    {
        Widget,
        Custom
    }

    public struct StateData
    {
        public Vector3 LocalPosition;
        public Vector3 LocalScale;
        public Int32 DepthTime;
    }

    public CalculateDepthType mCalDepthType;
    public delegate void OnInitializeItem(CMCycleItem item, Int32 index, Int32 value);
    public delegate void OnDepthWeightChange(CMCycleItem item, Int32 depthWeight);

    public OnInitializeItem onInitializeItem;
    public OnDepthWeightChange onDepthWeightChange;

    public List<EventDelegate> onValueChange = new List<EventDelegate>();

    private Bounds mCenterArea;

    public UIScrollView.Movement movement = UIScrollView.Movement.Vertical;

    public Single m_cardIconScale = 1f;

    /// <summary>
    /// mScrollFactor turns drag pixels into scroll units. mScrollDump is the deceleration that
    /// turns a release speed into a glide distance. Release speeds are capped at mMaxScrollSpeed,
    /// and tweens run at mMinScrollSpeed or faster.
    /// </summary>
    public Single mScrollFactor = 0.0075f;
    public Single mScrollDump = 10.0f;
    public Single mMaxScrollSpeed = 6.0f;
    public Single mMinScrollSpeed = 5.0f;

    /// <summary>
    /// Scroll position in slots: 0 shows mMinNum and mMinNum - mMaxNum shows mMaxNum.
    /// </summary>
    private Single mScrollValue;
    /// <summary>
    /// Scroll at the end of the previous Update, used to detect movement and its direction.
    /// </summary>
    private Single mLastScrollValue;

    /// <summary>
    /// Both are rebuilt in Awake. These defaults match the layout for nine slots.
    /// </summary>
    private Int32[] mOrder = { 7, 5, 3, 1, 0, 2, 4, 6 };
    private Int32[] mXXOrder = { 7, 5, 3, 1, 0, 2, 4, 6, 8 };

    private Single mScrollForceSign = 1.0f;

    /// <summary>
    /// While mTweenMoveTo is set, Update eases mScrollValue toward mTweenScrollValue at rate
    /// mTweenSpeed.
    /// </summary>
    private Boolean mTweenMoveTo;
    private Single mTweenScrollValue;
    private Single mTweenSpeed;

    /// <summary>
    /// Scales pixel drags to a 1136-pixel reference screen; set in Start.
    /// </summary>
    private Single mScreenFactor = 1.0f;
    /// <summary>
    /// The m_t window [N/2 - 0.5, N/2 + 0.5], for N ring slots, that GetMiddleItemIndex treats as
    /// the middle.
    /// </summary>
    private Single mMiddleMinT;
    private Single mMiddleMaxT;

    private Int32 mItemNum = 1;

    /// <summary>
    /// mMinScrollValue is always 0. mMaxScrollValue is mMinNum - mMaxNum, the more negative bound.
    /// </summary>
    private Single mMinScrollValue;
    private Single mMaxScrollValue;

    /// <summary>
    /// Inclusive data range. It is protected so subclasses can clamp against it.
    /// </summary>
    protected Int32 mMinNum;
    protected Int32 mMaxNum;

    /// <summary>
    /// Reused on every Update to collect the slots that need new content.
    /// </summary>
    private List<CMCycleItem> mCardItemChangeList;
    /// <summary>
    /// Resting poses in row order, one per ItemList slot. A ring slot at position t blends pose
    /// floor(t) with the pose after it.
    /// </summary>
    private List<StateData> mStateDataList;
    private Int32 mCurrentShowTowerCardIndex;

    public Int32 Value
    {
        get
        {
            return CalculateValue(mScrollValue);
        }
    }

    /// <summary>
    /// The value a running tween will land on, or Value when no tween runs. It is what onStartMove
    /// receives.
    /// </summary>
    public Int32 MoveTargetValue
    {
        get
        {
            if (mTweenMoveTo)
            {
                return CalculateValue(mTweenScrollValue);
            }
            else
            {
                return Value;
            }
        }
    }

    /// <summary>
    /// Labels for string mode. It is null in numeric mode, where slots show the number itself.
    /// </summary>
    private String[] mItemData;
    /// <summary>
    /// Drag distance since the last press, compared with DragCritical to tell a drag from a click.
    /// </summary>
    private Single mDragButtonDis;
    /// <summary>
    /// Time of the press, or of the last change of drag direction. Used on release to damp slow
    /// drags.
    /// </summary>
    private Single mDragButtonTimes;
    public Single DragCritical = 1f;

    private Single mLastDragDeltaX;
    /// <summary>
    /// Speed of the latest drag frame in drag units per second, passed to SetScrollForceSpeed on
    /// release.
    /// </summary>
    private Single mDragSpeed;

    /// <summary>
    /// Maps a scroll position to a value: round(-scroll) steps above mMinNum, wrapped in circle
    /// mode and clamped otherwise. With range 0..9, scroll -12.4 gives 12, which wraps to 2. Scroll
    /// 3 gives -3, which is lifted by one whole range to 7. Mathf.RoundToInt sends .5 ties to the
    /// even integer.
    /// </summary>
    private Int32 CalculateValue(Single scrollValue)
    {
        Int32 num = Mathf.RoundToInt(-scrollValue);
        Int32 dataNums = mMaxNum - mMinNum + 1;

        Int32 ret = num + mMinNum;

        if (mIsCircle)
        {
            if (ret > mMaxNum)
            {
                ret = (num % dataNums) + mMinNum;
            }
            else if (ret < mMinNum)
            {
                ret = num + Mathf.CeilToInt((Single)Mathf.Abs(num) / (Single)dataNums) * dataNums + mMinNum;
            }
        }
        else
        {
            ret = Mathf.Clamp(ret, mMinNum, mMaxNum);
        }

        return ret;
    }

    /// <summary>
    /// Builds the slot order. mXXOrder[i] is the ItemList index resting at pose i: ItemList[0] sits
    /// at the middle pose, and odd and even indices fan out to either side. Each pose is copied
    /// from its slot, and mOrder keeps every slot except the one at the last pose as the ring.
    /// </summary>
    private void Awake()
    {
        mItemNum = ItemList.Length - 1;

        mMiddleMinT = mItemNum * 0.5f - 0.5f;
        mMiddleMaxT = mItemNum * 0.5f + 0.5f;

        mCardItemChangeList = new List<CMCycleItem>(mItemNum);
        mStateDataList = new List<StateData>(mItemNum);

        if (ItemList.Length > 0)
        {
            mXXOrder = new Int32[ItemList.Length];

            Int32 half = ItemList.Length / 2;

            for (Int32 i = 0; i < ItemList.Length; i++)
            {
                // For 9 slots (half = 4): i = 0 gives 4*2 - 1 = 7, i = 4 gives 0, and i = 8 gives
                // 8.
                Int32 offset = i >= half ? 0 : -1;

                Int32 idx = Mathf.Abs(i - half) * 2 + offset;

                mXXOrder[i] = idx;

                var t = ItemList[idx].transform;

                StateData data = new StateData()
                {
                    LocalPosition = t.localPosition,
                    LocalScale = t.localScale,
                    DepthTime = ItemList[idx].DepthTime,
                };

                mStateDataList.Add(data);
            }

            mOrder = new Int32[mXXOrder.Length - 1];

            for (Int32 i = 0; i < mXXOrder.Length - 1; i++)
            {
                mOrder[i] = mXXOrder[i];
            }
        }
    }

    /// <summary>
    /// Hooks this object's own drag, click and press events and takes the click centre area from
    /// ItemList[0]. It also sets the screen factor: a horizontal view on a 2272-pixel-wide screen
    /// gets 0.5, so each pixel scrolls half as far.
    /// </summary>
    private void Start()
    {
        UIEventListener.Get(gameObject).onDrag = HandleDragButtonDrag;
        UIEventListener.Get(gameObject).onClick = HandleDragButtonClick;
        UIEventListener.Get(gameObject).onPress = HandleDragButtonPress;

        mCenterArea = NGUIMath.CalculateRelativeWidgetBounds(ItemList[0].transform);
        // Gives the bounds 100 units of depth, so TestInCenterArea's z = 0 point near the slot's
        // plane is judged on x and y alone.
        mCenterArea.size = new Vector3(mCenterArea.size.x, mCenterArea.size.y, 100);

        if (movement == UIScrollView.Movement.Horizontal)
        {
            mScreenFactor = 1136f / Screen.width;
        }
        else
        {
            mScreenFactor = 1136f / Screen.height;
        }
    }

    /// <summary>
    /// Returns to scroll 0. Ring slot i takes position i between poses i and i + 1 (clamped to the
    /// last pair) and is relabelled. The ContextMenu attribute lets this run from the Inspector.
    /// </summary>
    [ContextMenu("Execute")]
    public void Reset()
    {
        mScrollValue = 0;
        mLastScrollValue = 0;

        for (Int32 i = 0; i < mItemNum; i++)
        {
            Int32 idx = mOrder[i];

            Int32 iT = Mathf.Clamp(i, 0, mStateDataList.Count - 2);

            ItemList[idx].UpdateItem(i, mStateDataList[iT], mStateDataList[iT + 1]);

            UpdateItemValue(ItemList[idx], false);
        }
    }

    /// <summary>
    /// Numeric mode: slots show the integers minNum..maxNum inclusive, and the scroll resets to
    /// show minNum.
    /// </summary>
    public void SetData(Int32 minNum, Int32 maxNum)
    {
        mMinNum = minNum;
        mMaxNum = maxNum;
        mItemData = null;

        mMinScrollValue = mMinNum - mMinNum;
        mMaxScrollValue = mMinNum - mMaxNum;

        Reset();
    }

    /// <summary>
    /// String mode: values are indices 0..Length-1 into dataValues. A null array is ignored, and an
    /// empty one gives mMaxNum = -1.
    /// </summary>
    public void SetData(String[] dataValues)
    {
        if (dataValues == null)
        {
            return;
        }

        mMinNum = 0;
        mMaxNum = dataValues.Length - 1;

        mItemData = dataValues;

        mMinScrollValue = mMinNum - mMinNum;
        mMaxScrollValue = mMinNum - mMaxNum;

        Reset();
    }

    /// <summary>
    /// Jumps to num without a tween and ignores out-of-range numbers. Slots move on the next
    /// Update, or at once with updateNow. A running tween is not stopped and keeps easing toward
    /// its own target.
    /// </summary>
    public void ScrollToNum(Int32 num, Boolean updateNow = false)
    {
        if (num < mMinNum || num > mMaxNum)
        {
            return;
        }

        mScrollValue = mMinNum - num;

        if (updateNow)
        {
            Update();
        }
    }

    /// <summary>
    /// Returns the first ItemList slot from 0 to N-1 whose m_t lies in the middle window. It
    /// indexes ItemList directly, not the ring order, and returns 0 when nothing matches.
    /// </summary>
    public Int32 GetMiddleItemIndex()
    {
        Int32 ret = 0;

        for (Int32 i = 0; i < mItemNum; i++)
        {
            Single value = ItemList[i].m_t;

            if (value >= mMiddleMinT && value <= mMiddleMaxT)
            {
                ret = i;
                break;
            }
        }

        return ret;
    }

    // 测试屏幕的某个位置是不是卡牌选择框（中间那个框）内
    public Int32 TestInCenterArea(Vector2 screenPos)
    {
        // With no main UI camera, the point stays at the world origin.
        Vector3 worldPos = Vector3.zero;

        Camera cam = UICamera.mainCamera;

        if (cam)
        {
            worldPos = cam.ScreenToWorldPoint(screenPos);
        }

        Vector3 localPos = transform.InverseTransformPoint(worldPos);
        localPos.z = 0;

        Boolean inCenterArea = mCenterArea.Contains(localPos);

        if (inCenterArea)
        {
            return 0;
        }
        else
        {
            // Outside the centre box, only the sign of local x decides: positive gives 1, anything
            // else gives -1, including in vertical layouts.
            if (localPos.x > 0)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }
    }

    // 向左移动
    public void MoveLeft(Single delta)
    {
        // Adds the scaled drag (delta is negative when called from HandleDragButtonDrag). Outside
        // circle mode it allows half a slot past the lower bound, so range 0..9 stops at -9.5.
        Single tScrollValue = mScrollValue + delta * mScrollFactor * mScreenFactor;

        if (!mIsCircle && tScrollValue < mMaxScrollValue - 0.5f)
        {
            mScrollValue = mMaxScrollValue - 0.5f;
        }
        else
        {
            mScrollValue = tScrollValue;
        }
    }

    // 向右移动
    public void MoveRight(Single delta)
    {
        // Same step as MoveLeft, but it stops half a slot above 0, the mMinNum end.
        Single tScrollValue = mScrollValue + delta * mScrollFactor * mScreenFactor;

        if (!mIsCircle && tScrollValue > mMinScrollValue + 0.5f)
        {
            mScrollValue = mMinScrollValue + 0.5f;
        }
        else
        {
            mScrollValue = tScrollValue;
        }
    }

    // 向左滚动一位
    public void ScrollLeftOne()
    {
        mTweenSpeed = mMinScrollSpeed;
        // Targets the whole slot one below the current scroll, which raises Value by one. For
        // example, -2.3 becomes round(-3.3) = -3. Math.Round sends .5 ties to the even integer.
        mTweenScrollValue = (Single) Math.Round((Double) (mScrollValue - 1));
        mTweenMoveTo = true;

        if (onStartMove != null)
        {
            onStartMove(MoveTargetValue);
        }
    }

    // 向右滚动一位
    public void ScrollRightOne()
    {
        mTweenSpeed = mMinScrollSpeed;
        // Targets one whole slot above, which lowers Value by one, at the minimum tween speed.
        mTweenScrollValue = (Single) Math.Round((Double) (mScrollValue + 1));
        mTweenMoveTo = true;

        if (onStartMove != null)
        {
            onStartMove(MoveTargetValue);
        }
    }

    // 滑动控制力
    public void SetScrollForceSpeed(Single force)
    {
        // Treats the release as a launch speed that decelerates at mScrollDump, giving distance =
        // v²/(2·dump). For force 2000: v = 2000 × 0.0075 × 0.3 = 4.5, time = 0.45 and distance =
        // 1.0125. The target is that far from the current scroll, rounded to a whole slot.
        Single force2 = Math.Abs(force) * mScrollFactor * 0.3f;

        // Zero force counts as negative, but it travels nothing, so the target is just the nearest
        // whole slot.
        if (force > 0)
        {
            mScrollForceSign = 1f;
        }
        else
        {
            mScrollForceSign = -1f;
        }

        if (force2 > mMaxScrollSpeed)
        {
            force2 = mMaxScrollSpeed;
        }

        Single scrollTime = force2 / mScrollDump;

        Single distance = force2 * scrollTime - 0.5f * mScrollDump * scrollTime * scrollTime;

        mTweenScrollValue = (Single) Math.Round(mScrollValue + distance * mScrollForceSign);

        // Outside circle mode the target is clamped to the range, which pulls back the half-slot
        // overshoot allowed while dragging.
        if (!mIsCircle)
        {
            if (mTweenScrollValue >= mMinScrollValue)
            {
                mTweenScrollValue = mMinScrollValue;
            }
            else if (mTweenScrollValue < mMaxScrollValue)
            {
                mTweenScrollValue = mMaxScrollValue;
            }
        }

        // The launch speed also sets the tween rate, with mMinScrollSpeed as the floor.
        mTweenSpeed = force2;

        if (mTweenSpeed < mMinScrollSpeed)
        {
            mTweenSpeed = mMinScrollSpeed;
        }

        // onStartMove fires only when a tween actually starts.
        if (mTweenScrollValue != mScrollValue)
        {
            mTweenMoveTo = true;

            if (onStartMove != null)
            {
                onStartMove(MoveTargetValue);
            }
        }
    }

    // 停止滑动
    public void StopScroll()
    {
        mTweenMoveTo = false;
    }

    // 是否动画中
    public Boolean IsAnimationPlaying()
    {
        return mTweenMoveTo;
    }

    /// <summary>
    /// Orders slots by m_t, highest first. CompareLessScrollValue below orders them lowest first.
    /// </summary>
    private static int CompareGreatScrollValue(CMCycleItem x, CMCycleItem y)
    {
        if (x.m_t > y.m_t)
        {
            return -1;
        }
        else if (x.m_t < y.m_t)
        {
            return 1;
        }

        return 0;
    }

    private static int CompareLessScrollValue(CMCycleItem x, CMCycleItem y)
    {
        if (x.m_t > y.m_t)
        {
            return 1;
        }
        else if (x.m_t < y.m_t)
        {
            return -1;
        }

        return 0;
    }

    /// <summary>
    /// Runs on every Update after the tween step and before the slots are placed, so an override
    /// can clamp the scroll.
    /// </summary>
    protected virtual void ModifyScrollValue(ref Single scrollValue)
    {

    }

    /// <summary>
    /// Each frame: advance any tween, let subclasses adjust the scroll, and then, only if the
    /// scroll moved, place every ring slot. It then relabels the slots that wrapped, or all of them
    /// after a move of a full ring or more, and raises onValueChange.
    /// </summary>
    private void Update()
    {
        // 控制滑动

        if (mTweenMoveTo)
        {
            mScrollValue = FloatUpdate(mScrollValue, mTweenScrollValue, mTweenSpeed);

            // Within 0.01 of the target, the tween snaps onto it exactly and reports the final
            // Value through onStopMove.
            if (Math.Abs(mScrollValue - mTweenScrollValue) < 0.01f)
            {
                mTweenMoveTo = false;
                mScrollValue = mTweenScrollValue;

                if (onStopMove != null)
                {
                    onStopMove(Value);
                }
            }
        }

        ModifyScrollValue(ref mScrollValue);

        // 变换
        if (mLastScrollValue != mScrollValue)
        {
            // The fractional part of the scroll within one ring turn. mScrollValue -2.3 with 8
            // slots gives -0.2875 - 0 = -0.2875, then times 8 gives -2.3; each slot adds its index
            // and wraps into [0, mItemNum).
            Single tScrollValue = mScrollValue / mItemNum - (Int32) mScrollValue / mItemNum;
            tScrollValue *= mItemNum;

            // isScrollLeft is true when the scroll grew. isScrollLarge is true after a move of a
            // full ring or more, when every slot needs new content.
            Boolean isScrollLeft = mScrollValue > mLastScrollValue;
            Boolean isScrollLarge = Mathf.Abs(mScrollValue - mLastScrollValue) >= mItemNum;

            mCardItemChangeList.Clear();

            for (Int32 i = 0; i < mItemNum; i++)
            {
                Int32 idx = mOrder[i];

                Single lastTValue = ItemList[idx].m_t;

                // tScrollValue lies strictly between -N and N and i is in [0, N), so one wrap
                // lands iValue in [0, N).
                Single iValue = tScrollValue + i;

                if (iValue >= mItemNum)
                {
                    iValue -= mItemNum;
                }
                else if (iValue < 0)
                {
                    iValue += mItemNum;
                }

                // Pose pair index, clamped so that num + 1 stays inside mStateDataList.
                Int32 num = Mathf.Clamp((Int32) iValue, 0, mStateDataList.Count - 2);

                ItemList[idx].UpdateItem(iValue, mStateDataList[num], mStateDataList[num + 1]);

                if (!isScrollLarge)
                {
                    // While the scroll grows, iValue falls only by wrapping from the top of the
                    // ring to the bottom, so a drop in m_t marks a slot that now needs a new
                    // label. While the scroll shrinks, a rise (or no change) marks the reverse
                    // wrap.
                    Single deltaT = lastTValue - ItemList[idx].m_t;

                    if (deltaT > Single.Epsilon && isScrollLeft)
                    {
                        mCardItemChangeList.Add(ItemList[idx]);
                    }
                    else if (deltaT < Single.Epsilon && !isScrollLeft)
                    {
                        mCardItemChangeList.Add(ItemList[idx]);
                    }
                }
                else
                {
                    mCardItemChangeList.Add(ItemList[idx]);
                }
            }

            if (isScrollLeft)
            {
                mCardItemChangeList.Sort(CompareGreatScrollValue);

                for (Int32 i = 0; i < mCardItemChangeList.Count; i++)
                {
                    UpdateItemValue(mCardItemChangeList[i], isScrollLeft);
                }
            }
            else
            {
                mCardItemChangeList.Sort(CompareLessScrollValue);

                for (Int32 i = 0; i < mCardItemChangeList.Count; i++)
                {
                    UpdateItemValue(mCardItemChangeList[i], isScrollLeft);
                }
            }

            // Must run before mLastScrollValue is overwritten, because it compares the old and new
            // scroll.
            ExecuteValueChange();
        }

        mLastScrollValue = mScrollValue;
    }

    // 刷新Item的值
    private void UpdateItemValue(CMCycleItem item, Boolean ifLeft)
    {
        if (item == null)
        {
            return;
        }

        // A slot's value is its offset from the ring centre (m_t - N/2) plus round(-scroll) steps,
        // and the 0.0001 tips .5 ties upward. With N = 8, range 0..9 and scroll -3, a slot at m_t
        // 4 shows 3 and one at m_t 7 shows 6. One at m_t 0 gives -1, which circle mode wraps to 9
        // and which is otherwise blanked.
        Int32 num = Mathf.RoundToInt(item.m_t - mItemNum * 0.5f - mScrollValue + 0.0001f);

        Int32 dataNums = mMaxNum - mMinNum + 1;

        Int32 ret = num + mMinNum;

        if (mIsCircle)
        {
            if (ret > mMaxNum)
            {
                ret = (num % dataNums) + mMinNum;
            }
            else if (ret < mMinNum)
            {
                ret = num + Mathf.CeilToInt((Single) Mathf.Abs(num) / (Single) dataNums) * dataNums + mMinNum;
            }
        }

        // Values outside the range get an empty label. In string mode, an index outside mItemData
        // leaves the label as it was.
        if (ret > mMaxNum || ret < mMinNum)
        {
            item.OnInitializeItem(item.gameObject, String.Empty);
        }
        else if (mItemData != null && mItemData.Length > 0)
        {
            if (ret >= 0 && ret < mItemData.Length)
            {
                item.OnInitializeItem(item.gameObject, mItemData[ret]);
            }
        }
        else
        {
            item.OnInitializeItem(item.gameObject, ret.ToString());
        }

        // The callback gets the slot's ItemList index (-1 if it is absent) and the computed value,
        // which may be out of range when the label was blanked.
        if (onInitializeItem != null)
        {
            Int32 itemIdx = -1;

            for (Int32 i = 0; i < ItemList.Length; i++)
            {
                if (item == ItemList[i])
                {
                    itemIdx = i;
                    break;
                }
            }

            onInitializeItem(item, itemIdx, ret);
        }
    }

    private void ExecuteValueChange()
    {
        Int32 lastValue = CalculateValue(mLastScrollValue);
        Int32 nowValue = CalculateValue(mScrollValue);

        if (lastValue != nowValue)
        {
            if (EventDelegate.IsValid(onValueChange))
            {
                EventDelegate.Execute(onValueChange);
            }
        }
    }

    public System.Action<Int32> onStartMove;
    public System.Action<Int32> onStopMove;

    /// <summary>
    /// A click on a side slot steps one value toward that side. It is ignored after a real drag
    /// (more than DragCritical) or during a tween, and the range-edge check also applies in circle
    /// mode.
    /// </summary>
    public void HandleDragButtonClick(GameObject obj)
    {
        if (Mathf.Abs(mDragButtonDis) > DragCritical || IsAnimationPlaying())
        {
            return;
        }

        Vector2 screenPos = UICamera.lastEventPosition;

        Int32 test = TestInCenterArea(screenPos);

        if (test == 0)
        {

        }
        else if (test > 0)
        {
            if (Value == mMaxNum)
            {
                return;
            }

            ScrollLeftOne();
        }
        else
        {
            if (Value == mMinNum)
            {
                return;
            }

            ScrollRightOne();
        }
    }

    /// <summary>
    /// A press stops any tween, so a glide can be caught, and starts the timer. A release launches
    /// a glide from the last drag speed, divided by the hold time when that exceeds one second (2 s
    /// halves it). A release without a drag still snaps to the nearest whole slot.
    /// </summary>
    public void HandleDragButtonPress(GameObject go, Boolean state)
    {
        if (mDisableDragIfFits && mMinNum == mMaxNum)
        {
            return;
        }

        if (state)
        {
            mDragButtonDis = 0f;
            mDragButtonTimes = Time.realtimeSinceStartup;

            StopScroll();
        }
        else
        {
            Single deltaTime = Time.realtimeSinceStartup - mDragButtonTimes;

            if (deltaTime > 1f)
            {
                mDragSpeed /= deltaTime;
            }

            SetScrollForceSpeed(mDragSpeed);
            mDragSpeed = 0f;
        }
    }

    /// <summary>
    /// Horizontal views use delta.x and vertical views use -delta.y. Nothing moves until the total
    /// drag since the press reaches DragCritical.
    /// </summary>
    public void HandleDragButtonDrag(GameObject go, Vector2 delta)
    {
        if (mDisableDragIfFits && mMinNum == mMaxNum)
        {
            return;
        }

        Single tDelta = 0f;

        if (movement == UIScrollView.Movement.Horizontal)
        {
            tDelta = delta.x;
        }
        else
        {
            tDelta = -delta.y;
        }

        mDragButtonDis += tDelta;

        if (Mathf.Abs(mDragButtonDis) < DragCritical)
        {
            return;
        }

        if (tDelta > 0)
        {
            MoveRight(tDelta);

            // A change of direction restarts the timer, so the release damping measures only the
            // final stroke.
            if (mLastDragDeltaX < 0)
            {
                mDragButtonTimes = Time.realtimeSinceStartup;
            }
        }
        else if (tDelta < 0)
        {
            MoveLeft(tDelta);

            if (mLastDragDeltaX > 0)
            {
                mDragButtonTimes = Time.realtimeSinceStartup;
            }
        }

        // Only the latest frame's delta sets the release speed.
        mDragSpeed = tDelta / Time.deltaTime;
        mLastDragDeltaX = tDelta;
    }

    /// <summary>
    /// Closes speed × deltaTime of the remaining gap each frame. Speed 5 at 60 fps closes about 8%
    /// per frame, slowing as it nears the target.
    /// </summary>
    public static Single FloatUpdate(Single currentValue, Single targetValue, Single speed)
    {
        Single delta = targetValue - currentValue;
        currentValue += delta * speed * Time.deltaTime;

        return currentValue;
    }

    // 打开检查层级变化
    public void OpenChangeDepths()
    {
        if (ItemList != null)
        {
            for (Int32 i = 0; i < ItemList.Length; i++)
            {
                ItemList[i].OpenChangeDepths();
            }
        }
    }

    // 关闭检查层级变化
    public void CloseChangeDepths()
    {
        if (ItemList != null)
        {
            for (Int32 i = 0; i < ItemList.Length; i++)
            {
                ItemList[i].CloseChangeDepths();
            }
        }
    }
}

/// <summary>
/// Adds a value window: ModifyScrollValue clamps the scroll every frame so that Value stays within
/// minScrollNum..maxScrollNum. Until SetMaxMinRange is called, both are 0, which pins the scroll to
/// mMinNum.
/// </summary>
public class CMCycleScrollViewExtend : CMCycleScrollView
{
    public Boolean mEnableChildEvent;

    private Int32 mMinScrollNum;
    private Int32 mMaxScrollNum;

    public void SetMaxMinRange(Int32 minScrollNum, Int32 maxScrollNum)
    {
        mMinScrollNum = minScrollNum;
        mMaxScrollNum = maxScrollNum;
    }

    /// <summary>
    /// For example, mMinNum 0 with a window of 2..5 keeps the scroll in [-5, -2], so Value runs
    /// from 2 to 5.
    /// </summary>
    protected override void ModifyScrollValue(ref Single scrollValue)
    {
        if (scrollValue < mMinNum - mMaxScrollNum)
        {
            scrollValue = mMinNum - mMaxScrollNum;
        }

        if (scrollValue > mMinNum - mMinScrollNum)
        {
            scrollValue = mMinNum - mMinScrollNum;
        }
    }

    /// <summary>
    /// Only slots that are CMCycleItemExtend get listeners; the others are skipped.
    /// </summary>
    public void BindItemsEventListener()
    {
        for (Int32 i = 0; i < ItemList.Length; i++)
        {
            CMCycleItemExtend item = ItemList[i] as CMCycleItemExtend;

            if (item != null)
            {
                item.BindEventListener();
            }
        }
    }
}
