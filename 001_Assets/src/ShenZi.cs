/*
 * Drives the swinging, extending rope of a mining claw and the effects and sounds around it. While
 * idle, Update swings the parent node back and forth. StartGrab switches to Grab, and ShenZiMove
 * tweens the sprite height out to the maximum. Each tween finish lands in MoveFinish, which turns
 * Grab into Shorten and Shorten back into Idle. Update shifts this node and its two helper points
 * by half the height change, so they move with the rope's length, and GrabSomeMineral copies a map
 * mineral onto the hook to start the retract early. Angles and prop factors travel as integers
 * scaled by 10000, and OnEnable restores the starting layout.
 */
using System;
using UnityEngine;

using Assets.Scripts.Framework.ScheduleService;
using Assets.Scripts.Logic.Declare;
using Assets.Scripts.Framework.EventService;
using Assets.Scripts.Framework.AudioService;
using Assets.Plugins.Common;

public class ShenZi : MonoBehaviour, IScheduleHandler
{
    /// <summary>
    /// Delay given to the schedule service before the bomb effect is hidden again; see
    /// PlayBoomEffect.
    /// </summary>
    private const int BOOM_INTERVAL = 2000;

    //游戏中改变长度的动画通过bing 壳子的组件调用， 壳子上带有结束事件结束回调
    TweenScale tweenScaleComponent;
    /// <summary>
    /// NGUI's TweenHeight.Begin reuses this same component on the sprite, so the onFinished hook
    /// set in Awake fires after every extend, retract and bomb retract.
    /// </summary>
    TweenHeight tweenHeightComponet;  // 伸缩长度

    float ShenZiOriginalHeight;     //伸缩物体的初始 长度
    float preLocalPosY;             //我的初始 y坐标
    float nullGoInitialLocalPosY; //空物体的初始 y坐标
    float realGoInitialLocalPosY;  //真爪抓I的初始 y坐标
    float curLocalPosY;           //变化的值
    /// <summary>
    /// Height gained over the starting height; the node and both helper points are moved down by
    /// half of it.
    /// </summary>
    float deltaY;                //拉长缩短所改变的值

    private Vector3 curPosVector;            //记录初始坐标
    private Vector3 curNullGoVector;        //记录初始坐标
    private Vector3 curRealGoVector;       //记录初始坐标
    float scaleY;
    float curShenZiLength;          //当前伸缩物的长度

    private Transform rotatePoint;
    /// <summary>
    /// Euler angles written to the parent while swinging; z is the swing angle in degrees.
    /// </summary>
    private Vector3 curRotateVector;//记录初始triggle几点坐标

    private Direction direction;

    public ShenZiState shenziState = ShenZiState.Idle;
    /// <summary>
    /// Rope speed in height units per second, including any faster factor; GetTimeBySpeed divides a
    /// distance by it.
    /// </summary>
    float shenziSpeed;
    public bool IsHost = false;

    //辅助计算 抓物的位置碰撞范围
    public Transform nullGameObject;
    public Transform realGrabGameObject;

    /// <summary>
    /// 有伸缩物体组成的 专门用来 检测是否碰撞的， 由于伸缩物体的 比较难接收到 碰撞事件
    /// </summary>
    public Transform Graber;


    public GouZi gouzi;

    public Transform gouziTf;

    public MapConTrol MapControl = null;     //游戏场景

    public bool stopRotate = false;

    public Transform GraberShow;

    public bool isGameStart = false;  //游戏开始

    UISprite shenziTexture;       //壳子

    public float SHENZI_EXTEND_SPEED = 300.0f;           //伸缩速度
    public float SHENZI_MAX_ANGLE = 70.0f;              //绳子摆动的最大角度

    public int SHENZI_MAX_LENGTH = 700;              //绳子的最大长度
    public int SHENZI_MIN_LENGTH = 60;              //绳子的最小长度

    public Animation SwitchAnimation;              //上衣下来觉得 开关 动画

    public Animation JiaZiAnimation;                //上次抓物空空的夹子动画

    public CMTweener YanMove;                        //上下岩浆 动画

    public GameObject GrabEffect;

    public GameObject GrabSucEffect;

    public Animation GrabFly;

    public GameObject GrabFlyEffect;

    public Transform FlyEndPos;     //飞落的位置

    TweenPosition tweenPositionGrabFly;

    public SkeletonAnimation guiguiAnimation;

    private bool isUseFasterPro = false;
    /// <summary>
    /// Multiplier set by Faster; it only counts while isUseFasterPro is set.
    /// </summary>
    private float m_fasterTimes = 1f;
    public bool isUseBiggerPro = false;
    public float m_biggerTimes = 1f;

    #region 矿工炸弹效果

    public GameObject BoomEffect;//炸弹效果节点

    #endregion

    #region 矿工道具使用效果

    public GameObject GouZiEffect;//钩子特效
    public GameObject JiQiEffect;//机器特效

    public Transform leftJiaZi;
    public Transform rightJiaZi;

    #endregion

    private float deltaTime;

    /// <summary>
    /// Caches the components and starting positions that OnEnable later restores, and hooks the
    /// tween finish callbacks. The effect objects must be assigned, since Awake uses them without
    /// null checks.
    /// </summary>
    void Awake()
    {
        //部分组件初始化  
        tweenScaleComponent = this.gameObject.GetComponent<TweenScale>();
        tweenHeightComponet = this.gameObject.GetComponent<TweenHeight>();
        tweenPositionGrabFly = GrabFlyEffect.GetComponent<TweenPosition>();

        shenziTexture = this.gameObject.GetComponent<UISprite>();  //初始壳子的的组件
        ShenZiOriginalHeight = shenziTexture.height;               //初始化壳子的原始长度

        preLocalPosY = this.transform.localPosition.y;             //保存壳子的初始位置  触发绳子变动时能够回到初始位置 
        nullGoInitialLocalPosY = nullGameObject.localPosition.y; //null物体的初始 y坐标
        realGoInitialLocalPosY = realGrabGameObject.localPosition.y;  //抓物的初始 y坐标

        curPosVector = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, this.transform.localPosition.z);  //记录初始坐标
        curNullGoVector = new Vector3(nullGameObject.localPosition.x, nullGameObject.localPosition.y, nullGameObject.localPosition.z);  //记录初始坐标
        curRealGoVector = new Vector3(realGrabGameObject.localPosition.x, realGrabGameObject.localPosition.y, realGrabGameObject.localPosition.z);  //记录初始坐标

        rotatePoint = this.gameObject.transform.parent; 

        curRotateVector = new Vector3(this.transform.localRotation.x, this.transform.localRotation.y, this.transform.localRotation.z);//记录初始triggle几点坐标

        //注册监听事件
        EventDelegate.Add(this.tweenHeightComponet.onFinished, this.MoveFinish);
        EventDelegate.Add(this.tweenPositionGrabFly.onFinished, this.FlyEnd);

        //设置伸缩的速度
        SetSpeed(SHENZI_EXTEND_SPEED);

        GrabEffect.gameObject.SetActive(false);
        GrabSucEffect.gameObject.SetActive(false);
        GrabFlyEffect.gameObject.SetActive(false);

        BoomEffect.SetActive(false);

        GouZiEffect.SetActive(false);
        JiQiEffect.SetActive(false);

        if(guiguiAnimation != null && guiguiAnimation.state != null)
        {
            guiguiAnimation.state.SetAnimation(0, "idle", true);
        }
      
        isUseFasterPro = false;
        m_fasterTimes = 1f;
        isUseBiggerPro = false;
        m_biggerTimes = 1f;
    }
    /// <summary>
    /// Puts the rope back to its starting height and positions, with Idle state, a closed switch
    /// and default animations, and clears props and effects. It runs on each enable and through
    /// Reset, after Awake the first time.
    /// </summary>
    void OnEnable()
    {
        //设置伸缩的速度
        SetSpeed(SHENZI_EXTEND_SPEED);

        if (GrabEffect != null)
        {
            GrabEffect.gameObject.SetActive(false);
        }
        if (GrabSucEffect != null)
        {
            GrabSucEffect.gameObject.SetActive(false);
        }
        if (GrabFlyEffect != null)
        {
            GrabFlyEffect.gameObject.SetActive(false);
        }
        if(BoomEffect != null)
        {
            StopBoomEffect();
        }

        if (GouZiEffect != null)
        {
            GouZiEffect.SetActive(false);

        }
        if (JiQiEffect != null)
        {
            JiQiEffect.SetActive(false);
        }

        if (guiguiAnimation != null && guiguiAnimation.state != null)
        {
            guiguiAnimation.state.SetAnimation(0, "idle", true);
        }
       
        isUseFasterPro = false;
        m_fasterTimes = 1f;
        isUseBiggerPro = false;
        m_biggerTimes = 1f;
        //游戏一轮结束后 我的位置信息 状态恢复到 初始状态 
        curShenZiLength = ShenZiOriginalHeight;             //记录初始化壳子的原始长度
        shenziTexture.height = (int)curShenZiLength;  

        curPosVector.y = preLocalPosY;           //记录初始坐标
        this.transform.localPosition = curPosVector; //改变坐标

        curNullGoVector.y = nullGoInitialLocalPosY;           //记录初始坐标
        nullGameObject.localPosition = curNullGoVector;

        curRealGoVector.y = realGoInitialLocalPosY;           //记录初始坐标
        realGrabGameObject.localPosition = curRealGoVector;

        shenziState = ShenZiState.Idle; //改变初始状态

        //重置状态 包括动画等等
        SwitchAnimation.Play("SwitchClose");

        if (guiguiAnimation != null && guiguiAnimation.state != null)
        {
            guiguiAnimation.state.SetAnimation(0, "idle", true);
        }
       
        //狗头自然落下
        leftJiaZi.localRotation = Quaternion.identity;
        rightJiaZi.localRotation = Quaternion.identity;
        // Any copies still hanging from the hook are destroyed, so the next round starts empty.
        if (gouziTf.childCount > 0)
        {
            DestroyAllGrabGO();
        }
    }

    public void Reset()
    {
        OnEnable();
    }

    /// <summary>
    /// Object.Destroy is deferred to the end of the frame, so childCount stays the same during the
    /// loop and every child is visited by index. It also means childCount is still non-zero until
    /// then.
    /// </summary>
    void DestroyAllGrabGO()
    {
        for (int i = 0; i < gouziTf.childCount; i++)
        {
            UnityEngine.Object.Destroy(gouziTf.GetChild(i).gameObject);
        }
    }


    void Update()
    {
        if (!isGameStart)
        {
            return;
        }

        if(realGrabGameObject == null || nullGameObject == null)
        {
            return;
        }

        deltaTime = Time.deltaTime;
        //改变抓取辅助物的 真实位置
        Graber.position = realGrabGameObject.position;
        GraberShow.position = nullGameObject.position;

        //如果初始状态下 开始的摆动操作
        if (shenziState == ShenZiState.Idle && !stopRotate)
        {
            //左右摆动
            if (direction == Direction.ToRight)
            {
                // The flip is checked before the step, so the angle can pass the limit by one
                // frame's step: at 69.5 with deltaTime 0.02 it reaches 70.9 and turns the next
                // frame.
                if (curRotateVector.z >= SHENZI_MAX_ANGLE)
                {
                    direction = Direction.ToLeft;
                }
                // Swing speed is a fixed 70 degrees per second, whatever SHENZI_MAX_ANGLE is.
                curRotateVector.z += 70.0f * deltaTime;
            }
            else
            {
                if (curRotateVector.z <= -1.0f * SHENZI_MAX_ANGLE)
                {
                    direction = Direction.ToRight;
                }
                curRotateVector.z -= 70.0f * deltaTime;
            }

            //应用旋转操作
            rotatePoint.localEulerAngles = curRotateVector;


            //方向摆动
            curShenZiLength = shenziTexture.height;
            // Half-shift example: a starting height of 100 and a current height of 300 give deltaY
            // 200, so each y drops by 100.
            deltaY = curShenZiLength - ShenZiOriginalHeight;
            if (deltaY != 0)
            {
                curPosVector.y = preLocalPosY - deltaY / 2;
                this.transform.localPosition = curPosVector;

                curNullGoVector.y = nullGoInitialLocalPosY - deltaY / 2;
                nullGameObject.localPosition = curNullGoVector;

                curRealGoVector.y = realGoInitialLocalPosY - deltaY / 2;
                realGrabGameObject.localPosition = curRealGoVector;
            }
        }
        //如果壳子在抓取和 反抓取 状态 
        else if (shenziState == ShenZiState.Grab || shenziState == ShenZiState.Shorten)
        {
            // Same half shift as while idle, applied every frame here because the height is
            // tweening.
            curShenZiLength = shenziTexture.height;
            deltaY = curShenZiLength - ShenZiOriginalHeight;
            curPosVector.y = preLocalPosY - deltaY / 2;
            this.transform.localPosition = curPosVector;

            curNullGoVector.y = nullGoInitialLocalPosY - deltaY / 2;
            nullGameObject.localPosition = curNullGoVector;

            curRealGoVector.y = realGoInitialLocalPosY - deltaY / 2;
            realGrabGameObject.localPosition = curRealGoVector;
        }
    }

    float DeltaModify(float deltaY)
    {
        return 0;
    }

    /// <summary>
    /// Starts the height tween for the current state: out to SHENZI_MAX_LENGTH for Grab, or back to
    /// SHENZI_MIN_LENGTH for Shorten. The state must be set first, because GetTimeBySpeed picks its
    /// distance by state. In Idle this does nothing.
    /// </summary>
    public void ShenZiMove()
    {
        if (shenziState == ShenZiState.Grab)
        {
            TweenHeight.Begin(shenziTexture, GetTimeBySpeed(), SHENZI_MAX_LENGTH);
            SwitchAnimation.Play("SwitchOpen");

            YanMove.Play();
        }
        else if (shenziState == ShenZiState.Shorten)
        {
            TweenHeight.Begin(shenziTexture, GetTimeBySpeed(), SHENZI_MIN_LENGTH);
            SwitchAnimation.Play("SwitchClose");

            YanMove.Play();
        }
    }

    /// <summary>
    /// Called when a height tween ends, and directly by GrabSomeMineral. Grab becomes Shorten and
    /// starts the retract, flagging an empty grab if nothing hangs from the hook. Shorten becomes
    /// Idle and hands any catch to SuccessGrabOver.
    /// </summary>
    public void MoveFinish()
    {
        // The back loop of a catch plays while the rope pulls back, and stops when it is in.
        if (shenziState == ShenZiState.Shorten)
        {
            StopGrabbingAudio();
            MonoSingleton<AudioService>.GetInstance().PostEvent("Stop_UI_Mining_Machine_Back_Loop");
        }

        if (shenziState == ShenZiState.Grab)
        {
            // When reached from GrabSomeMineral, this cuts the extend short, and the new tween
            // starts from the current height.
            shenziState = ShenZiState.Shorten;
            ShenZiMove();

            if (gouziTf.childCount == 0)
            {
                GrabNoting();
            }
        }
        else if (shenziState == ShenZiState.Shorten)
        {
            shenziState = ShenZiState.Idle;
            SuccessGrabOver();

            if (guiguiAnimation != null && guiguiAnimation.state != null)
            {
                guiguiAnimation.state.SetAnimation(0, "idle", true);
            }
        }


        // Posted on every call, including the step from Grab to Shorten.
        MonoSingleton<AudioService>.GetInstance().PostEvent("Play_UI_Mining_Machine_Loop");
    }


    /// <summary>
    /// 开始操作 抓取一件物品
    /// </summary>
    /// <param name="grabAngle">摆动的角度</param>
    public void StartGrab(int grabAngle)
    {
        // Aims the rope at the given angle. Only from Idle does it also start extending at base
        // speed; the angle is applied even if a grab is already running.
        JiaZiAnimation.Play("StartGrab");

        stopRotate = false;

        // grabAngle is degrees times 10000, as GetCurAngle produces: 355000 sets 35.5 degrees.
        curRotateVector.z = grabAngle / 10000f;
        rotatePoint.localEulerAngles = curRotateVector;

        //人还是物品都透明掉
        GrabSucEffect.gameObject.SetActive(false);


        if (shenziState == ShenZiState.Idle)
        {
            SetSpeed(SHENZI_EXTEND_SPEED);

            shenziState = ShenZiState.Grab;
            ShenZiMove();
            MonoSingleton<AudioService>.GetInstance().PostEvent("Play_UI_Mining_Launch");
        }
        // The machine loop is stopped whether or not a grab started.
        StopMachineAudio();
    }

    /// <summary>
    /// 炸弹使用效果
    /// </summary>
    public void Boom()
    {
        // Drops the catch and pulls the rope back at base speed without changing state. When this
        // tween ends, MoveFinish acts on the current state, so from Shorten it returns to Idle
        // with an empty hook.
        DestroyAllGrabGO();
        SetSpeed(SHENZI_EXTEND_SPEED);
        // The running tween is halted here, and Begin below starts it again with the new target.
        StopTween();

        JiaZiAnimation.Play("GrabOut");

        // The duration comes from GetTimeBySpeed under the current state; in Shorten that is the
        // height above the start divided by the speed.
        TweenHeight.Begin(shenziTexture, GetTimeBySpeed(), SHENZI_MIN_LENGTH);

        GrabEffect.gameObject.SetActive(false);

        PlayBoomEffect();


        if (guiguiAnimation != null && guiguiAnimation.state != null)
        {
            guiguiAnimation.state.SetAnimation(0, "idle", true);
        }
       
    }

    #region 特效播放表现

    public void PlayBoomEffect()
    {
        // Stopping first removes any pending timer, so a second bomb restarts the full interval
        // instead of being cut short by the earlier timer.
        StopBoomEffect();

        this.BoomEffect.SetActive(true);

        // When the timer fires, OnScheduleHandle hides the effect again.
        ScheduleService.GetInstance().AddTimer(BOOM_INTERVAL,false,this);
    }

    public void StopBoomEffect()
    {
        ScheduleService.GetInstance().RemoveTimer(this);
        this.BoomEffect.SetActive(false);
    }

    public void OnScheduleHandle(ScheduleType type, uint id)
    {
        // Only the Timer schedule type ends the bomb effect. Other types are ignored.
        if(type == ScheduleType.Timer)
        {
            StopBoomEffect();
        }
    }

    #endregion

    public void Faster(uint fastNum)
    {
        // fastNum is a factor times 10000: 15000 gives 1.5, and re-running SetSpeed with the
        // current speed turns 300 into 450 at once.
        float fastPercent = fastNum/10000f;

        isUseFasterPro = true;
        m_fasterTimes = fastPercent;

        SetSpeed(shenziSpeed);

        JiQiEffect.SetActive(true);
    }

    public void Bigger(uint bigNum)
    {
        // Scaled the same way, so 20000 gives 2; IsUsedBiggerProp reads this factor.
        float bigPercent = bigNum / 10000f;

        isUseBiggerPro = true;
        m_biggerTimes = bigPercent;

        //特效显示出来
        GouZiEffect.SetActive(true);
    }

    /// <summary>
    /// With a catch on the hook, plays the release and fly effects, reports the first child's
    /// Mineral ID and type through the event service, then destroys the copies. The grab glow is
    /// hidden either way.
    /// </summary>
    void SuccessGrabOver()
    {
        if (gouziTf.childCount > 0)
        {
            JiaZiAnimation.Play("GrabOut");

            GrabSucEffect.gameObject.SetActive(true);

            StartFly();

            //播放抓取成功的音效 和特效
            var mineral = gouziTf.GetChild(0).gameObject.GetComponent<Mineral>();
            EventDeclare.GrabSuccedArg arg = new EventDeclare.GrabSuccedArg();
            arg.ID = mineral.MineralID;
            arg.type = (byte)mineral.mineralType;
            Assets.Plugins.Common.Singleton<EventService>.GetInstance().SendEvent(EventId.UiUnionMinerGrabSuc, arg);
            //复活物体预设 以备下次抓取
            DestroyAllGrabGO();
        }
        GrabEffect.gameObject.SetActive(false);

    }

    /// <summary>
    /// Starts the fly effect at the helper point's world position and tweens it over half a second
    /// to FlyEndPos's local position; FlyEnd, hooked in Awake, hides it when done.
    /// </summary>
    public void StartFly()
    {
        GrabFlyEffect.gameObject.SetActive(true);

        GrabFlyEffect.transform.position = nullGameObject.position;

        TweenPosition.Begin(GrabFlyEffect, 0.5f, FlyEndPos.localPosition);
    }

    public void FlyEnd()
    {
        GrabFlyEffect.gameObject.SetActive(false);
    }

    #region 补间动画

    /// <summary>
    /// Pausing by disabling the tween component keeps its progress; ResumeTween re-enables it, but
    /// only while a round is running.
    /// </summary>
    public void StopTween()
    {
        if (tweenHeightComponet != null)
        {
            tweenHeightComponet.enabled = false;
        }
    }
    public void ResumeTween()
    {
        if (!isGameStart)
        {
            return;
        }

        if (tweenHeightComponet != null)
        {
            tweenHeightComponet.enabled = true;
        }
    }

    #endregion

    /// <summary>
    /// 设置伸缩的速度 便于道具更改速度
    /// </summary>
    public void SetSpeed(float speed)
    {
        // speed is the base value; with the faster prop, the stored speed becomes speed times
        // m_fasterTimes.
        if (isUseFasterPro)
        {
            shenziSpeed = speed * m_fasterTimes;
        }
        else
        {
            shenziSpeed = speed;
        }
    }

    /// <summary>
    /// Converts a distance into a tween duration. With the defaults, Grab gives (700 - 60) / 300,
    /// about 2.13 seconds. Shorten gives the height above the start over speed, so 400 / 300 is
    /// about 1.33 seconds. Any other state gives 1 second.
    /// </summary>
    float GetTimeBySpeed()
    {
        //速度固定，时间为路程比
        if (shenziState == ShenZiState.Grab)
        {
            return (SHENZI_MAX_LENGTH - SHENZI_MIN_LENGTH)/shenziSpeed;
        }
        else if (shenziState == ShenZiState.Shorten)
        {
            curShenZiLength = shenziTexture.height;
            deltaY = curShenZiLength - ShenZiOriginalHeight;

            return deltaY / shenziSpeed;
        }
        else
            return 1;
    }

    /// <summary>
    /// 觉得当前角度
    /// </summary>
    public int GetCurAngle()
    {
        // Scaled by 10000 and truncated so the angle can be sent as an int; StartGrab divides it
        // back.
        return (int)(curRotateVector.z*10000);
    }

    /// <summary>
    /// 网络设置会被停止
    /// </summary>
    public void StopRotate(bool value = true)
    {
        stopRotate = value;
    }


    /// <summary>
    /// 设置本轮游戏开始
    /// </summary>
    public void SetGameStart()
    {
        // Update and ResumeTween do nothing until this runs.
        isGameStart = true;
        MonoSingleton<AudioService>.GetInstance().PostEvent("Play_UI_Mining_Machine_Loop");
    }

    /// <summary>
    /// 设置游戏结束
    /// </summary>
    public void GameEnd()
    {
        // Pauses any height tween and silences both loops; Update stops until SetGameStart is
        // called again.
        StopTween();
        StopMachineAudio();
        StopGrabbingAudio();
        isGameStart = false;
    }


    /// <summary>
    /// Reports the mineral type and picks one idle animation for the three stone types and another
    /// for the rest. It also swaps in the back loop sound, which MoveFinish stops once the rope is
    /// in.
    /// </summary>
    public void PlayGrabIn(MineralType type)
    {
        //夹子回来的动画
        JiaZiAnimation.Play("GrabIn");

        GrabEffect.gameObject.SetActive(true);

        EventDeclare.IntEventArg arg = new EventDeclare.IntEventArg();
        arg.ParamInt = (int)type ;
        Assets.Plugins.Common.Singleton<EventService>.GetInstance().SendEvent(EventId.UiUnionMinerGrabIn, arg);

        if (type == MineralType.Stone1 || type == MineralType.Stone2 || type == MineralType.Stone3)
        {
            //失望
            if (guiguiAnimation != null && guiguiAnimation.state != null)
            {
                guiguiAnimation.state.SetAnimation(0, "idle_shiwang", true);
            }
           
        }
        else
        {
            if (guiguiAnimation != null && guiguiAnimation.state != null)
            {
                guiguiAnimation.state.SetAnimation(0, "idle_huanhu", true);
            }
        }

        StopGrabbingAudio();
        MonoSingleton<AudioService>.GetInstance().PostEvent("Play_UI_Mining_Machine_Back_Loop");
    }

    void StopGrabbingAudio()
    {
        MonoSingleton<AudioService>.GetInstance().PostEvent("Stop_UI_Mining_Machine_Back_Loop");
    }

    void StopMachineAudio()
    {
        MonoSingleton<AudioService>.GetInstance().PostEvent("Stop_UI_Mining_Machine_Loop");
    }

    /// <summary>
    /// 空抓
    /// </summary>
    public void GrabNoting()
    {
        //失望
        if (guiguiAnimation != null && guiguiAnimation.state != null)
        {
            guiguiAnimation.state.SetAnimation(0, "idle_shiwang", true);
        }
       

        JiaZiAnimation.Play("EmptyGrab");
    }


    public bool IsGrabbing()
    {
        // True when the hook holds at least one copied object.
        if (gouziTf.childCount <= 0)
        {
            return false;
        }
        return true;
    }


    public int GetGrabbingMineralID()
    {
        // Needs at least one child on the hook, so check IsGrabbing first, because GetChild(0) has
        // nothing to return otherwise. Gives 0 if the first child has no Mineral.
        var mineral = gouziTf.GetChild(0).gameObject.GetComponent<Mineral>();
        if (mineral == null)
        {
            return 0;
        }
        return mineral.MineralID;
    }

    public bool IsUsedFasterProp()
    {
        // Only a factor above 1 counts: Faster(8000) sets 0.8, which reports false.
        if (m_fasterTimes > 1.0f)
        {
            return true;
        }
        return false;
    }

    public bool IsUsedBiggerProp()
    {
        if (m_biggerTimes > 1.0f)
        {
            return true;
        }
        return false;
    }

    private void OnDestroy()
    {
        // Unregisters this object from the bomb event when it is destroyed.
        Assets.Plugins.Common.Singleton<EventService>.GetInstance().RemoveEventHandler(EventId.UiUnionMinerBoom, this);
    }
    #region 特殊表现

    /// <summary>
    /// 抓去自己的宝藏，加上必要的自己动画和动效
    /// </summary>
    public void GrabSomeMineral(int id)
    {
        // Unity's bool check treats a missing or destroyed mineral as false, so nothing happens in
        // that case.
        var grabOne = MapControl.GetMineral(id);
        if (!grabOne)
        {
            return;
        }


        GameObject oldObj = grabOne.gameObject;
        // A copy goes on the hook, while the map original is only hidden and then removed through
        // MapControl. The ID is copied over so SuccessGrabOver reports the right one.
        GameObject newObj = Instantiate(oldObj);
        // SetParent keeps the world position, which the local position and scale below then
        // override to sit 5 units below the hook.
        newObj.transform.SetParent(gouziTf, true);
        var mineralTmp = newObj.GetComponent<Mineral>();
        if (mineralTmp != null)
        {
            mineralTmp.MineralID = grabOne.MineralID;
        }

        //位置设定
        Vector3 tmpPos = Vector3.zero;
        tmpPos.y = -5.0f;
        newObj.transform.localPosition = tmpPos;
        newObj.transform.localScale = Vector3.one;

        //原来的隐藏
        oldObj.SetActive(false);

        //表现部分
        PlayGrabIn(grabOne.mineralType);
        // Retract speed comes from the mineral, times any faster factor. It must be set before
        // MoveFinish starts the tween whose duration it sets.
        SetSpeed(grabOne.GrabSpeed);
        // Ends the extend early: from Grab this starts the retract now, and because the hook
        // already has a child, no empty grab is shown.
        MoveFinish();

        //逻辑部分
        MapControl.RemoveMineral(id);

        MonoSingleton<AudioService>.GetInstance().PostEvent("Play_UI_Mining_Catch");
    }

    #endregion
}
