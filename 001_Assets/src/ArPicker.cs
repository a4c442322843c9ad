/*
 * Places a model in the scene facing the camera and lets the user handle it by touch. A drag that
 * starts on the model slides it over the ground within a box around its placed point, a drag with
 * more than one touch turns it, and a pinch scales it. Clips return to the idle clip through a
 * global coroutine, and a random walk moves the model through per-update schedule callbacks. Place
 * must run first, after Start has found the camera, since every other action works on the model
 * that Place stores.
 */
using System;
using System.Collections;
using Assets.Plugins.Common;
using Assets.Scripts.Framework.AssetService;
using Assets.Scripts.Framework.AudioService;
using Assets.Scripts.Framework.CoroutinesService;
using Assets.Scripts.Framework.ScheduleService;
using UnityEngine;

public class ArPicker : MonoBehaviour, IScheduleHandler
{
    public GameObject res;
    /// <summary>
    /// Clip cross-faded in whenever an animation finishes or is stopped, or when Place gets no clip
    /// name.
    /// </summary>
    private readonly string defaultAniName = "idle";
    private bool _mFingerEventHandle;

    private bool _mIsOnPinch = false;
    private bool _mIsOnDrag = false;
    private bool _mIsOnRotation = false;
    /// <summary>
    /// Finger distance when the pinch began, used as the divisor for scaling; it is 1 when no pinch
    /// runs, so it is never zero.
    /// </summary>
    private float _mPinchStartLength = 1;
    private uint _mPlayAudioId = 0;

    private Camera _mCamera;
    private ModelAsset _modelAsset;
    /// <summary>
    /// Anchor for clamping drags; if a screen-position Place misses the ground ray, the previous
    /// anchor stays.
    /// </summary>
    private Vector3 _modelPlacePosition = Vector3.zero;
    private uint runningCoroutineId = 0;

    // Walk
    private Vector3 _mStartWalkPos = Vector3.zero;
    private Vector3 _mTargetWalkPos = Vector3.zero;
    private float _mWalkTotalTime = 3.0f;
    /// <summary>
    /// Taken from realtimeSinceStartup, so the walk does not follow the time scale.
    /// </summary>
    private float _mStartWalkTime = 0;

    // Use this for initialization
    private void Start()
    {
        _mCamera = GetComponentInChildren<Camera>();
    }

    private void OnEnable()
    {
        // The events are static, so each handler added here is removed in OnDisable; otherwise a
        // disabled object would still react to touches.
        FingerInputManager.OnFingerDragBegin += OnFingerDragBeginEventHandler;
        FingerInputManager.OnFingerDragMove += OnFingerDragMoveEventHandler;
        FingerInputManager.OnFingerDragEnd += OnFingerDragEndEventHandler;
        FingerInputManager.OnPinchBegin += OnFingerPinchBeginEventHandler;
        FingerInputManager.OnPinchMove += OnFingerPinchMoveEventHandler;
        FingerInputManager.OnPinchEnd += OnFingerPinchEndEventHandler;
    }

    private void OnDisable()
    {
        FingerInputManager.OnFingerDragBegin -= OnFingerDragBeginEventHandler;
        FingerInputManager.OnFingerDragMove -= OnFingerDragMoveEventHandler;
        FingerInputManager.OnFingerDragEnd -= OnFingerDragEndEventHandler;
        FingerInputManager.OnPinchBegin -= OnFingerPinchBeginEventHandler;
        FingerInputManager.OnPinchMove -= OnFingerPinchMoveEventHandler;
        FingerInputManager.OnPinchEnd -= OnFingerPinchEndEventHandler;
    }
    // Update is called once per frame
    private void Update()
    {
    }

    /// <summary>
    /// Stops only the return-to-idle coroutine and forgets the model; a running walk or voice is
    /// not stopped.
    /// </summary>
    public void Reset()
    {
        StopAnimationTask();
        _modelAsset = null;
    }

    /// <summary>
    /// With isWorldPos true, touchPos is used directly as the world position; otherwise it is a
    /// screen point cast against the Water layer within 100 units.
    /// </summary>
    public void Place(Vector3 touchPos, ModelAsset model, string aniName, string voiceName, bool isWorldPos = true)
    {
        if(_mCamera == null)
        {
            return;
        }

        // A walk still running would keep moving the newly placed model away from its place.
        StopRandomWalk();
        _modelAsset = model;
        if (isWorldPos)
        {
            _modelPlacePosition = touchPos;
        }
        else
        {
            var ray = _mCamera.ScreenPointToRay(touchPos);
            RaycastHit hit;
            if (UnityEngine.Physics.Raycast(ray, out hit, 100f, 1 << LayerMask.NameToLayer("Water")))
            {
                // y偏移，防止模型深入平面
                _modelPlacePosition = hit.point + Vector3.up * 0.1f;
            }
        }

        if(model != null)
        {
            var cameraPos = _mCamera.transform.position;
            var targetPos = _modelPlacePosition;
            var offset = cameraPos - targetPos;
            // Flattening the camera offset keeps the model upright, so it turns only about the
            // vertical axis to face the camera.
            offset.y = 0;
            // Detached to the scene root, so the position, rotation and scale set next are world
            // values.
            model.Tf.SetParent(null, false);
            model.Tf.position = _modelPlacePosition;
            model.Tf.rotation = Quaternion.LookRotation(offset, Vector3.up);//朝向相机
            model.Tf.localScale = Vector3.one * 0.3f;
            model.Go.ExtSetLayerRecursively(10);
            model.Go.ExtSetActive(true);

            if (!string.IsNullOrEmpty(aniName))
            {
                PlayAnimation(aniName, voiceName); //设置帧动画
            }
            else
            {
                PlayDefaultAnimation();
            }
        }

        // Gesture state is reset so that a drag or pinch begun before placing does not carry over
        // to the new model.
        _mIsOnDrag = false;
        _mIsOnPinch = false;
        _mPinchStartLength = 1;
    }

    // 播放模型动画
    public void PlayAnimation(string aniName, string voiceName)
    {
        if (_modelAsset == null)
        {
            return;
        }

        // Only an existing clip is played, and it stops all others; the voice below is posted even
        // when the clip is missing.
        if (_modelAsset.AnimationCpt != null && _modelAsset.AnimationCpt.GetClip(aniName) != null)
        {
            _modelAsset.AnimationCpt.Play(aniName, PlayMode.StopAll);
            StartWaitAnimationCoroutine();
        }

        if (!string.IsNullOrEmpty(voiceName))
        {
            // Only one voice ID is tracked, so the earlier voice is stopped before the new one is
            // posted.
            StopAudio();
            _mPlayAudioId = MonoSingleton<AudioService>.GetInstance().PostEvent(voiceName);
        }
    }

    // 停止模型动画。播放默认动画
    public void StopAnimation()
    {
        StopAnimationTask();
        PlayDefaultAnimation();
    }

    private void PlayDefaultAnimation()
    {
        if (_modelAsset != null && _modelAsset.AnimationCpt != null && !string.IsNullOrEmpty(defaultAniName) &&
            _modelAsset.AnimationCpt.GetClip(defaultAniName) != null)
        {
            _modelAsset.AnimationCpt.CrossFade(defaultAniName, 0.3f);
        }
    }

    private void StopAnimationTask()
    {
        if (runningCoroutineId != 0)
        {
            MonoSingleton<CoroutinesService>.GetInstance().StopGlobalCoroutine(runningCoroutineId);
            runningCoroutineId = 0;
        }
    }

    private void StartWaitAnimationCoroutine()
    {
        StopAnimationTask();
        runningCoroutineId = MonoSingleton<CoroutinesService>.GetInstance().StartGlobalCoroutine(WaitAnimationTask());
    }

    /// <summary>
    /// Checks once per frame and ends when 10 seconds of game time have passed or the Animation
    /// component reports nothing playing, then cross-fades to idle. With no model, only the time
    /// limit ends it.
    /// </summary>
    private IEnumerator WaitAnimationTask()
    {
        float startTime = Time.time;
        while (true)
        {
            bool checkResult = false;

            if (Time.time - startTime > 10.0f)
            {
                checkResult = true;
            }
            else if (_modelAsset != null && _modelAsset.AnimationCpt != null && !_modelAsset.AnimationCpt.isPlaying)
            {
                checkResult = true;
            }

            if (checkResult)
            {
                runningCoroutineId = 0;

                // 播放默认动画
                PlayDefaultAnimation();
                break;
            }
            else
            {
                yield return null;
            }
        }
    }

    // 停止当前播放的语音
    private void StopAudio()
    {
        if (_mPlayAudioId != 0)
        {
            MonoSingleton<AudioService>.GetInstance().Stop(_mPlayAudioId);

            // 重置
            _mPlayAudioId = 0;
        }
    }

    /// <summary>
    /// True only when the closest hit of a ray through the screen point on the Actor layer is the
    /// model's own transform.
    /// </summary>
    private bool HitModel(Vector2 pos)
    {
        if (!_mCamera)
        {
            return false;
        }

        var ray = _mCamera.ScreenPointToRay(pos);
        RaycastHit hit;
        if (!UnityEngine.Physics.Raycast(ray, out hit, float.PositiveInfinity,
            1 << LayerMask.NameToLayer("Actor")))
        {
            return false;
        }

        var actorTransform = hit.transform;
        if (_modelAsset == null || _modelAsset.Tf == null || actorTransform != _modelAsset.Tf)
        {
            return false;
        }

        return true;
    }

    private void OnFingerDragBeginEventHandler(int fingerIndex, Vector2 fingerPos, Vector2 startPos)
    {
        if (!_mCamera || _mIsOnDrag || _mIsOnPinch)
        {
            return;
        }

        // 判断是否选中模型
        if (!HitModel(startPos))
        {
            return;
        }

        StopRandomWalk();

        _mIsOnDrag = true;
    }

    private void OnFingerDragMoveEventHandler(int fingerIndex, Vector2 fingerPos, Vector2 delta)
    {
        if (!_mCamera || !_mIsOnDrag)
        {
            return;
        }

        // More than one touch turns the drag into a rotation: delta.x 10 gives -14 degrees about
        // the local up axis.
        bool isRotation = UnityEngine.Input.touchCount > 1;
        if (isRotation)
        {
            float angle = -delta.x * 1.4f;
            angle = Mathf.Clamp(angle, -300, 300);
            if (_modelAsset != null && _modelAsset.Tf != null)
            {
                // 通过偏转四元数进行计算，绕Y轴偏移（水平偏移）
                var newRotation = _modelAsset.Tf.localRotation * Quaternion.AngleAxis(angle, Vector3.up);
                _modelAsset.Tf.localRotation = newRotation;
            }
        }
        else
        {
            if (_modelAsset != null && _modelAsset.Tf != null)
            {
                // Screen motion maps to ground motion relative to the camera: delta.y moves along
                // the camera-to-model direction and delta.x along Cross(up, direction), which
                // points to the camera's right. For example, delta.y 100 moves forward by up to
                // 0.5 units before y is zeroed.
                var directionVector = _modelAsset.Tf.position - _mCamera.transform.position;
                var directionVectorN = directionVector.normalized;
                var directionHVectorN = Vector3.Cross(Vector3.up, directionVector).normalized;
                directionVectorN *= (delta.y * 0.005f);
                directionHVectorN *= (delta.x * 0.002f);
                var moveDir = directionVectorN + directionHVectorN;
                moveDir.y = 0;//不允许浮空
                var newPosition = _modelAsset.Tf.position + moveDir;
                // The position is held within 2 units in world x and 5 units in world z of the
                // placed point, not in camera space.
                if(newPosition.x > _modelPlacePosition.x + 2)
                {
                    newPosition.x = _modelPlacePosition.x + 2;
                }
                else if(newPosition.x < _modelPlacePosition.x - 2)
                {
                    newPosition.x = _modelPlacePosition.x - 2;
                }

                if (newPosition.z > _modelPlacePosition.z + 5)
                {
                    newPosition.z = _modelPlacePosition.z + 5;
                }
                else if (newPosition.z < _modelPlacePosition.z - 5)
                {
                    newPosition.z = _modelPlacePosition.z - 5;
                }

                _modelAsset.Tf.position = newPosition;
                Debug.Log(string.Format("OnDrag Pos:{0}", newPosition));
            }
        }
    }

    private void OnFingerDragEndEventHandler(int fingerIndex, Vector2 fingerPos)
    {
        _mIsOnDrag = false;
    }

    private void OnFingerPinchBeginEventHandler(Vector2 fingerPos1, Vector2 fingerPos2)
    {
        if (_mIsOnPinch)
        {
            return;
        }

        var vecDis = fingerPos1 - fingerPos2;
        float dis = vecDis.magnitude;
        // A zero finger distance is replaced by 1, so the pinch move never divides by zero.
        _mPinchStartLength = dis > 0 ? dis : 1;
        _mIsOnPinch = true;
    }
    
    private void OnFingerPinchMoveEventHandler(Vector2 fingerPos1, Vector2 fingerPos2, float delta)
    {
        if (_modelAsset == null ||
            _modelAsset.Tf == null ||
            !_mIsOnPinch)
        {
            return;
        }

        if (_mPinchStartLength < float.Epsilon)
        {
            return;
        }

        // The scale is multiplied by (1 + 10·delta/startLength). For example, startLength 200 and
        // delta 2 gives ×1.1. A fast pinch-in shrinks it by at most half per event, so the scale
        // never reaches zero or below.
        var ratio = Mathf.Min(-delta * 10 / _mPinchStartLength, 0.5f);
        var curScale = _modelAsset.Tf.localScale;
        var addScale = curScale * ratio;
        _modelAsset.Tf.localScale = curScale - addScale;
    }
    private void OnFingerPinchEndEventHandler(Vector2 fingerPos1, Vector2 fingerPos2)
    {
        _mPinchStartLength = 1;
        _mIsOnPinch = false;
    }

    // 开始向前随机走动
    public void StartRandomWalk()
    {
        if (_modelAsset == null || _modelAsset.Tf == null)
        {
            return;
        }

        // 朝向前方随机旋转一个角度
        float angle = UnityEngine.Random.Range(90, 270); //朝向后方。
        var newRotation = _modelAsset.Tf.localRotation * Quaternion.AngleAxis(angle, Vector3.up);
        _modelAsset.Tf.localRotation = newRotation;

        var offset = _modelAsset.Tf.forward * 1.0f;
        offset.y = 0;
        _mStartWalkPos = _modelAsset.Tf.position;
        _mTargetWalkPos = _mStartWalkPos + offset;
        _mStartWalkTime = Time.realtimeSinceStartup;
        //默认播放walk动画
        PlayAnimation("walk", String.Empty);

        // Update callbacks from here drive OnScheduleHandle until StopRandomWalk removes them; the
        // walk clip above also starts the return-to-idle coroutine.
        MonoSingleton<ScheduleService>.GetInstance().AddUpdate(this);
    }

    // 停止向前随机走动
    public void StopRandomWalk()
    {
        StopAnimation();
        MonoSingleton<ScheduleService>.GetInstance().RemoveUpdate(this);
    }

    public void OnScheduleHandle(ScheduleType type, uint id)
    {
        // Handles every callback without checking type or ID. At 1.5 seconds in, the ratio is 0.5
        // and the model stands halfway; at ratio 1 the walk stops.
        float ratio = Mathf.Clamp01((Time.realtimeSinceStartup - _mStartWalkTime) / _mWalkTotalTime);
        Vector3 pos = Vector3.Lerp(_mStartWalkPos, _mTargetWalkPos, ratio);
        if (_modelAsset != null && _modelAsset.Tf != null)
        {
            _modelAsset.Tf.position = pos;
        }

        if (ratio >= 1.0f)
        {
            StopRandomWalk();
        }
    }

}
