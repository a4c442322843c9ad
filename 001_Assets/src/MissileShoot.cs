/*
 * Flies a missile object from a given start point to a target along a Bezier path using iTween,
 * and turns the earth transform so it follows the missile. MissileInit caches the transforms and
 * builds one reusable tween argument table whose "path" entry is a shared point array.
 * LaunchMissileByPosition stores the endpoints and starts a coroutine that picks control points
 * from the eye camera's pose, fills that array and starts the move. iTween then calls
 * OnMissileLaunchUpdate each step to scale the particle effect and decide when the earth starts
 * turning, and calls OnMissileLaunchEnd on arrival. The end coroutine finishes the turn, clears
 * the launching flag and runs the caller's callback.
 */
using Assets.Plugins.Common;

using System.Collections;
using UnityEngine;
using System;

/// <summary>
/// 导弹发射脚本，挂在发射地点的主父物体上
/// </summary>
public class MissileShoot : MonoBehaviour
{
	#region Field ======
	//配置数据
	public float missileSpeed = 450f;							//导弹移动速度
    /// <summary>
    /// Multiplied into missileSpeed once, in MissileInit, so with the defaults the tween speed is
    /// 450 * 1 = 450; changing either field later has no effect until MissileInit runs again.
    /// </summary>
    public float missileSpeedScale = 1f;
    /// <summary>
    /// Read when MissileInit sizes the point array and again at each launch as the loop bound, so
    /// it must not grow after init or the generators write past the array (30 gives 32 slots,
    /// indices 0..31).
    /// </summary>
    public int missileBezierSegNum = 30;                        //贝塞尔曲线线段分割数，点为该数+2
    public iTween.EaseType missileEaseType;                     //缓动类型

    public AnimationCurve missileEfScaleCurve;                  //导弹粒子效果缩放曲线

    /// <summary>
    /// Both control points are converted with the eye transform at launch time, so the arc depends
    /// on where the camera is and faces at that moment.
    /// </summary>
    public Vector3 missileLeftCtrPoint = Vector3.zero;          //贝塞尔曲线左控制点，相机坐标系
    public Vector3 missileRightCtrPoint = Vector3.zero;         //贝塞尔曲线右控制点，相机坐标系

    public float missileLookSpeed = 1f;
    public float missileFinalLookTime = 0.6f;                   //落幕后对准导弹动画持续时间

	//自身
	private Transform _missileTrans;							//导弹变换组件
	private Transform _earthTrans;								//地球变换组件
	private Transform _eyeTrans;								//眼睛相机变换组件
	private Camera _eyeCamera;									//眼睛相机
    private ParticleScaler _missileEfScaler;                    //导弹粒子效果缩放脚本
	private bool _isLaunching;									//是否在发射中
    private bool _isForbidCameraFollow;                         //相机是否禁止跟随	
    /// <summary>
    /// The same array instance is registered as the tween path and is refilled in place at each
    /// launch.
    /// </summary>
    private Vector3[] _missileBezierPoints;                     //贝塞尔曲线移动的点数组
    private Hashtable _missileTweenArg;                         //iTween运动参数
	private Vector3 _earthLaunchBeginAngle = Vector3.zero;		//开始导弹的时候记录地球角度，作为地球导弹基准角度
    private Vector3 _missileStartPos = Vector3.zero;		    //导弹起始位置
    private Vector3 _missileTargetPos = Vector3.zero;	        //导弹目标位置
    /// <summary>
    /// Used with _missileTotalDis to measure flight progress; both are straight-line distances from
    /// the start, not lengths along the curve.
    /// </summary>
    private Vector3 _missileOriPos = Vector3.zero;              //导弹开始原点位置
    private Vector3 _missileCtrPos1 = Vector3.zero;             //导弹第一控制点
    private Vector3 _missileCtrPos2 = Vector3.zero;	            //导弹第二控制点
    private float _missileTotalDis;                             //导弹总距离
    private int _missileTargetStarSignsIndex;                   //导弹目标星座索引
    /// <summary>
    /// Reset only when a launch begins; once set during flight it stays set until the next launch.
    /// </summary>
    private bool _missileIsNeedLookAt;                          //导弹是否需要镜头始终看向

    /// <summary>
    /// QQ庆典活动中的导弹检测矩形，视口坐标系
    /// </summary>
    public Rect MissileBundleCheckRect = new Rect(0.2f, 0f, 0.6f, 0.6f);

    /// <summary>
    /// qq庆典活动中的导弹检测中角矩形，视口坐标系
    /// </summary>
    public Rect MissileCenterCheckRect = new Rect(0.4f, 0.4f, 0.2f, 0.2f);

    // 导弹发射结束回调
    private Action _allEndCallback = null;

    /// <summary>
    /// 导弹协程
    /// </summary>
    private Coroutine _launchMissileCoroutine;

    public float MissileDelayTime = 2.6f;                                           //导弹发射时间
    public float MissileWaitTime = 0.5f;                                            //导弹飞行时间
    #endregion

    #region Mothed =====

	/// <summary>
	/// 初始化
	/// </summary>
	public void MissileInit(Transform missileTrans, Transform earthTrans, Camera eye, ParticleScaler missileEfScaler)
	{
        _missileTrans = missileTrans;
        _earthTrans = earthTrans;
        // The camera argument is used without a null check, so it must be non-null.
        _eyeTrans = eye.transform;
        _eyeCamera = eye;
        _missileEfScaler = missileEfScaler;

        // Two extra slots hold the start point at index 0 and the end point at index segNum+1,
        // around segNum sampled points.
        _missileBezierPoints = new Vector3[missileBezierSegNum + 2];

        _missileTweenArg = new Hashtable();
        _missileTweenArg.Add("path", _missileBezierPoints);
        _missileTweenArg.Add("islocal", false);
        _missileTweenArg.Add("speed", missileSpeed * missileSpeedScale);
        _missileTweenArg.Add("loopType", "none");
        // iTween delivers these callbacks by method name to this game object, which is how the
        // private OnMissileLaunchEnd and OnMissileLaunchUpdate get called.
        _missileTweenArg.Add("oncomplete", "OnMissileLaunchEnd");
        _missileTweenArg.Add("oncompletetarget", gameObject);
        _missileTweenArg.Add("easetype", missileEaseType);
        _missileTweenArg.Add("onupdate", "OnMissileLaunchUpdate");
        _missileTweenArg.Add("onupdatetarget", gameObject);

        _isLaunching = false;
        
        if(null != _missileTrans)
        {
            // Halts any tween still running on the missile from before, and resets the launching
            // flag on the line above so a new launch is accepted.
            iTween.Stop(_missileTrans.gameObject);
        }
	}

    /// <summary>
    /// 反初始化
    /// </summary>
    public void MissileUnInit()
    {
        // After this, LaunchMissileByPosition returns early until MissileInit is called again.
        _missileBezierPoints = null;
        _missileTweenArg = null;
    }
	
	/// <summary>
    /// 根据loginmanger指定的真实中间点位置发射导弹
	/// </summary>
    public void LaunchMissileByPosition(Vector3 startPosition, Vector3 targetPosition, Action allEndCallback, bool isForbidCameraFollow)
	{
        // Requests are dropped while a launch is in flight or its final look is still running, and
        // before MissileInit or after MissileUnInit has run.
        if (_isLaunching)
            return;

        if (_missileTrans == null)
            return;

        if (_missileTweenArg == null)
            return;

        if (string.IsNullOrEmpty(this.name))
            return;

        _isForbidCameraFollow = isForbidCameraFollow;

        _missileStartPos = startPosition;
        _missileTargetPos = targetPosition;
        _allEndCallback = allEndCallback;

        _isLaunching = true;
        _missileIsNeedLookAt = false;

        // The handle is kept so StopLaunchMissile can cancel the setup coroutine;
        // OnMissileLaunchEnd clears it.
        _launchMissileCoroutine = StartCoroutine(LaunchMissile());
	}

    /// <summary>
    /// 停止发射导弹
    /// </summary>
    public void StopLaunchMissile()
    {
        // With nothing in flight, or once landed with the end coroutine already running, there is
        // nothing to stop.
        if (null == _launchMissileCoroutine)
        {
            return;
        }

        StopCoroutine(_launchMissileCoroutine);

        // The missile's tween would end the launch a second time; the end coroutine calls back once.
        iTween.Stop(_missileTrans.gameObject);
        OnMissileLaunchEnd();
    }

    /// <summary>
    /// 导弹发射协程
    /// </summary>
    private IEnumerator LaunchMissile()
    {
        Vector3 missileForward = _eyeTrans.forward.normalized;
        Vector3 missileUp = _eyeTrans.up.normalized;

        Vector3 beginPoint = _missileStartPos;

        bool isLeft = false;
        // With Unity's left-handed cross product, forward (0,0,1) crossed with a target straight
        // to the left (-1,0,0) gives (0,-1,0), so a negative y means the target is on the camera's
        // left.
        Vector3 dirVec = Vector3.Cross(_eyeTrans.forward, _missileTargetPos - _eyeTrans.position);
        float angleofView = Vector3.Angle(_eyeTrans.forward, _missileTargetPos - _eyeTrans.position);

        if (dirVec.y < 0)
        {
            isLeft = true;
        }
            
        if (isLeft)
        {
            // A target more than 90 degrees from the view direction lies behind the camera, so a
            // cubic curve through both control points is used; otherwise a quadratic curve bends
            // through the control point on the side opposite the target.
            if (angleofView > 90)
            {
                Vector3 ctrPoint1 = _eyeTrans.TransformPoint(missileRightCtrPoint);
                Vector3 ctrPoint2 = _eyeTrans.TransformPoint(missileLeftCtrPoint);
                _missileCtrPos1 = ctrPoint1;
                _missileCtrPos2 = ctrPoint2;

                GenerateBeizerList2Ctr(beginPoint, ctrPoint1, ctrPoint2, _missileTargetPos, missileBezierSegNum);
            }
            else
            {
                _missileCtrPos1 = _eyeTrans.TransformPoint(missileRightCtrPoint);
                // Zero marks the second control point as unused for the quadratic path.
                _missileCtrPos2 = Vector3.zero;
                GenerateBeizerList1Ctr(beginPoint, _missileCtrPos1, _missileTargetPos, missileBezierSegNum);
            }
                
        }
        else
        {
            if (angleofView > 90)
            {
                Vector3 ctrPoint1 = _eyeTrans.TransformPoint(missileRightCtrPoint);
                Vector3 ctrPoint2 = _eyeTrans.TransformPoint(missileLeftCtrPoint);
                _missileCtrPos1 = ctrPoint2;
                _missileCtrPos2 = ctrPoint1;

                GenerateBeizerList2Ctr(beginPoint, ctrPoint2, ctrPoint1, _missileTargetPos, missileBezierSegNum);
            }
            else
            {
                _missileCtrPos1 = _eyeTrans.TransformPoint(missileLeftCtrPoint);
                _missileCtrPos2 = Vector3.zero;
                GenerateBeizerList1Ctr(beginPoint, _missileCtrPos1, _missileTargetPos, missileBezierSegNum);
            }
        }
        
        _missileOriPos = beginPoint;
        _missileTotalDis = Vector3.Distance(beginPoint, _missileTargetPos);

        _missileTweenArg.Remove("path");
        // Stores the freshly filled array under the "path" key again before the tween reads the
        // table.
        _missileTweenArg.Add("path", _missileBezierPoints);

        // Positioning, showing the missile and starting the tween wait until the next frame.
        yield return null;

        _missileTrans.position = beginPoint;
        _missileTrans.gameObject.ExtSetActive(true);
        SetAllChildsActive(_missileTrans, true);

        // The tween moves at the stored speed, so flight time grows with path length rather than
        // being fixed.
        iTween.MoveTo(_missileTrans.gameObject, _missileTweenArg);
    }

    /// <summary>
    /// 设置导弹所有子物体的激活状态
    /// </summary>
    private void SetAllChildsActive(Transform trans, bool active)
    {
        int count = trans.childCount;
        // Depth-first: each child is set, then its whole subtree, starting from the last child.
        for (int i = count - 1; i >= 0; i--)
        {
            Transform childTrans = trans.GetChild(i);
            if (null != childTrans && null != childTrans.gameObject)
            {
                childTrans.gameObject.ExtSetActive(active);
                SetAllChildsActive(childTrans, active);
            }
        }
    }

    /// <summary>
    /// 导弹发射持续过程不断回调
    /// </summary>
    private void OnMissileLaunchUpdate()
    {
        // When camera follow is forbidden, neither the particle scale nor the earth rotation is
        // touched during flight.
        if (_isForbidCameraFollow)
            return;

        if(_isLaunching)
        {
            if(null != _missileEfScaler)
            {
                float passDis = Vector3.Distance(_missileOriPos, _missileTrans.position);
                // Example: with a total distance of 100 and the missile 25 units from its start,
                // the curve is sampled at 0.25.
                float percent = passDis / _missileTotalDis;
                float scale = missileEfScaleCurve.Evaluate(percent);
                _missileEfScaler.particleScale = scale;
            }

            if(_missileIsNeedLookAt)
            {
                // Each update turns the earth a fraction of the remaining angle, e.g. at 60 fps
                // with speed 1 about 1/60 of it, so it eases toward facing the missile instead of
                // snapping.
                _earthTrans.rotation = Quaternion.Slerp(_earthTrans.rotation, Quaternion.LookRotation(_missileTrans.position - _earthTrans.position, Vector3.up), Time.deltaTime * missileLookSpeed);
            }
            else
            {
                // Turning starts once the missile leaves the wide rect (x 0.2 to 0.8, y 0 to 0.6
                // by default) or enters the small centre rect (x 0.4 to 0.6, y 0.4 to 0.6).
                if(!JudgeCameraCanSeePoint(_eyeCamera, _missileTrans.position, MissileBundleCheckRect))
                {
                    _missileIsNeedLookAt = true;
                }
                else if(JudgeCameraCanSeePoint(_eyeCamera, _missileTrans.position, MissileCenterCheckRect))
                {
                    _missileIsNeedLookAt = true;
                }
            }

        }
    }

    /// <summary>
    /// 判断相机是否可以看到某个点
    /// </summary>
    private bool JudgeCameraCanSeePoint(Camera camera, Vector3 point, Rect checkRect)
    {
        Vector3 viewportPoint = camera.WorldToViewportPoint(point);
        // z > 0 means the point is in front of the camera, so points behind it are rejected even
        // when their x and y fall inside the rect.
        if (viewportPoint.z > 0 && checkRect.Contains(viewportPoint))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 导弹发射结束后会回调
    /// </summary>
    private void OnMissileLaunchEnd()
    {
        // Clearing the handle first makes StopLaunchMissile a no-op from here on.
        _launchMissileCoroutine = null;
        StartCoroutine(MissileLaunchEnd());
    }

    /// <summary>
    /// 导弹飞行结束协程，目的为了让地球水平旋转，对着导弹
    /// </summary>
    private IEnumerator MissileLaunchEnd()
    {
        if (!_isForbidCameraFollow)
        {
            // A final rotation over missileFinalLookTime points the earth at the missile's resting
            // position.
            iTween.RotateTo(_earthTrans.gameObject, Quaternion.LookRotation(_missileTrans.position - _earthTrans.position, Vector3.up).eulerAngles, missileFinalLookTime);
        }
        // The wait runs even when follow is forbidden, so the callback always comes
        // missileFinalLookTime (0.6 s by default) after arrival.
        yield return new WaitForSeconds(missileFinalLookTime);

        // Only here is a new launch accepted again, and the callback runs after the flag is
        // cleared so it may start another launch.
        _isLaunching = false;
        if (null != _allEndCallback)
        {
            _allEndCallback();
        }

        yield break;
    }

    /// <summary>
    /// 计算贝塞尔曲线一次控制点上的坐标，已知起点 控制点 和终点
    /// </summary>
    private Vector3 CalculateCubicBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
    {
        // Evaluates the quadratic form (1-t)^2 p0 + 2(1-t)t p1 + t^2 p2; at t = 0.5 the weights
        // are 0.25, 0.5 and 0.25.
        float u = 1 - t;
        float tt = t * t;
        float uu = u * u;

        Vector3 p = uu * p0; //first term

        p += 2 * u * t * p1; //second term

        p += tt * p2; //third term

        return p;
    }

    /// <summary>
    /// 生成贝塞尔曲线点1控制点集合
    /// </summary>
    private void GenerateBeizerList1Ctr(Vector3 startPoint, Vector3 controlPoint, Vector3 endPoint, int segmentNum)
    {
        _missileBezierPoints[0] = startPoint;

        // t runs from 1/segNum up to 1, so the last sampled point equals the end point and the end
        // point appears twice in the array.
        for (var i = 1; i <= segmentNum; i++)
        {
            float t = i / (float)segmentNum;
            Vector3 pixel = CalculateCubicBezierPoint(t, startPoint, controlPoint, endPoint);
            _missileBezierPoints[i] = pixel;
        }

        _missileBezierPoints[segmentNum + 1] = endPoint;
    }

    /// <summary>
    /// 生成贝塞尔曲线点控制点集合
    /// </summary>
    /// <param name="p0">起始点</param>
    /// <param name="p1">控制点1</param>
    /// <param name="p2">控制点2</param>
    /// <param name="p3">终止点</param>
    private void GenerateBeizerList2Ctr(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, int segmentNum)
    {
        _missileBezierPoints[0] = p0;
 
        //求出第i个点的位置.
        //三次贝塞尔曲线公式：B(t)=(1-t)^3 * p0 + 3(1-t)^2 * t * p1 + 3(1-t) * t^2 * p2 + t^3 * p3 = [(1 - t)^3, 3(1-t)^2*t, 3(1-t)t^2,t^3,] * (p0,p1,p2,p3)^T
        for (var i = 1; i <= segmentNum; ++i)
        {
            float t = i / (float)segmentNum;
            Vector3 pixel = Vector3.zero;
            float t0 = (1 - t) * (1 - t) * (1 - t);
            float t1 = (1 - t) * (1 - t) * t;
            float t2 = (1 - t) * t * t;
            float t3 = t * t * t;
            pixel = p0 * t0 + 3 * t1 * p1 + 3 * t2 * p2 + p3 * t3;
            _missileBezierPoints[i] = pixel;
        }

        // Fills the extra slot at index segNum+1 with the end point, as in the one-control-point
        // version.
        _missileBezierPoints[segmentNum + 1] = p3;
    }
    #endregion

}
