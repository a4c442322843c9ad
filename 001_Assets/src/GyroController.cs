/*
 * Turns this object's local rotation to follow the device orientation, or a finger-drag
 * orientation when gyro following is off, and plays a sound as the yaw swings.
 * GetFollowTargetRotation picks the target, and LateUpdate eases the transform toward it each
 * frame unless rotation is locked. Finger-drag events, subscribed while enabled, switch the object
 * to drag mode by copying the current target into _dragRotation and then editing that copy.
 * FocusToTargetPos locks rotation while an iTween turn runs, then copies the result back into
 * _dragRotation.
 */
using System;
using System.Collections;
using Assets.Plugins.Common;
using UnityEngine;

public class GyroController : MonoBehaviour
{
	public float Radius = 10f;
	public float GyroLerpTimeScale = 5f;
	public float DragSpeed = 0.1f;
	/// <summary>
	/// Target used while IsUseGyro is false; drag handlers edit it and FocusToTargetPos overwrites
	/// it.
	/// </summary>
	private Quaternion _dragRotation;
	public bool IsUseDroid = true;
	public bool NeedInverseXY;
	public bool NeedSwapXY;
	public Vector3 AddedRotation = Vector3.zero;
	private bool _isUseGyro = true;
	private bool _lockDrag;
	private Vector3 _earthLaunchBeginAngle = Vector3.zero;
	private bool _lockRotation;
	private Func<Quaternion, Quaternion> _correctQuaternionCallback;
	private float _lastLateUpdateTime;
	private Quaternion _lastCheckRotation = Quaternion.identity;
	public bool BOpenRotateAudio;
	private float _audioYDegree;
	public float RotateAudioDegree = 10f;
	public string RotatePlayAudio = "Play_UI_Compass_Spin";

	/// <summary>
	/// IsUseDroid picks SensorHelper's rotation instead of Unity's Input.gyro attitude.
	/// </summary>
	public Quaternion GyroRotation
	{
		get
		{
			if (IsUseDroid)
			{
				return SensorHelper.rotation;
			}
			return Input.gyro.attitude;
		}
	}

	public bool IsUseGyro
	{
		get
		{
			return _isUseGyro;
		}
		set
		{
			if (_isUseGyro != value)
			{
				_isUseGyro = value;
				// Turning the gyro off copies the current pose into _dragRotation, so drag mode
				// starts from where the view already is.
				if (!_isUseGyro)
				{
					_dragRotation = transform.localRotation;
				}
			}
		}
	}

	public void LockDrag(bool isLock)
	{
		_lockDrag = isLock;
		if (_lockDrag)
		{
			// A drag lock also forces gyro mode, because the drag handlers that would move
			// _dragRotation now return early.
			IsUseGyro = true;
		}
	}

	public void LockRotation(bool isLockRotation)
	{
		_lockRotation = isLockRotation;
	}

	public void SetCorrectGyroCallback(Func<Quaternion, Quaternion> callback)
	{
		_correctQuaternionCallback = callback;
	}

	/// <summary>
	/// Order matters: the optional callback first, then the x/y component swap, then the sign flip,
	/// then AddedRotation multiplied on the right, which applies it in the rotated local frame.
	/// </summary>
	public Quaternion GetFollowTargetRotation()
	{
		if (!IsUseGyro)
		{
			return _dragRotation;
		}
		Quaternion rotation = GyroRotation;
		if (_correctQuaternionCallback != null)
		{
			rotation = _correctQuaternionCallback(rotation);
		}
		if (NeedSwapXY)
		{
			float x = rotation.x;
			rotation.x = rotation.y;
			rotation.y = x;
		}
		if (NeedInverseXY)
		{
			rotation.x *= -1f;
			rotation.y *= -1f;
		}
		if (AddedRotation != Vector3.zero)
		{
			rotation *= Quaternion.Euler(AddedRotation);
		}
		return rotation;
	}

	private void OnEnable()
	{
		DragCtrInit();
	}

	private void OnDisable()
	{
		DragCtrUnInit();
	}

	private void LateUpdate()
	{
		if (_lockRotation)
		{
			return;
		}
		float deltaTime = Time.deltaTime;
		if (_lastLateUpdateTime != 0f)
		{
			deltaTime = Time.timeSinceLevelLoad - _lastLateUpdateTime;
			_lastLateUpdateTime = Time.timeSinceLevelLoad;
		}
		Quaternion targetRotation = GetFollowTargetRotation();
		// Slerp clamps its factor to 0..1, so at 60 fps with the default scale of 5 each frame
		// covers about 0.083 of the remaining angle.
		transform.localRotation = Quaternion.Slerp(transform.localRotation, targetRotation, deltaTime * GyroLerpTimeScale);
		if (BOpenRotateAudio && !string.IsNullOrEmpty(RotatePlayAudio))
		{
			// The sound plays once per RotateAudioDegree of yaw swing, measured the short way round;
			// the reference then moves, so a slow 30 degree turn with the default 10 gives three plays.
			if (Mathf.Abs(Mathf.DeltaAngle(_audioYDegree, transform.eulerAngles.y)) >= RotateAudioDegree)
			{
				_audioYDegree = transform.eulerAngles.y;
				MonoSingleton<Assets.Scripts.Framework.AudioService.AudioService>.GetInstance().PostEvent(RotatePlayAudio, 0u, null, null, false);
			}
		}
	}

	private void DragCtrInit()
	{
		SensorHelper.ActivateRotation();
		SensorHelper.TryForceRotationFallback(RotationFallbackType.RotationQuaternion);
		// Snapping straight to the target avoids a visible ease from a stale pose when the object
		// is re-enabled.
		transform.localRotation = GetFollowTargetRotation();
		FingerInputManager.OnFingerDragBegin += OnFingerDragBeginEventHandler;
		FingerInputManager.OnFingerDragMove += OnFingerDragMoveEventHandler;
		FingerInputManager.OnFingerDown += OnFingerDownEventHandler;
	}

	private void DragCtrUnInit()
	{
		FingerInputManager.OnFingerDown -= OnFingerDownEventHandler;
		FingerInputManager.OnFingerDragBegin -= OnFingerDragBeginEventHandler;
		FingerInputManager.OnFingerDragMove -= OnFingerDragMoveEventHandler;
	}

	private void OnFingerDragBeginEventHandler(int fingerIndex, Vector2 fingerPos, Vector2 startPos)
	{
		if (_lockDrag)
		{
			return;
		}
		// Seeding from the gyro target rather than the transform means an eased view can jump to
		// the device pose when a drag starts.
		if (IsUseGyro)
		{
			_dragRotation = GetFollowTargetRotation();
		}
		IsUseGyro = false;
		Vector3 euler = _dragRotation.eulerAngles;
		// Roll is dropped so dragging only ever produces pitch and yaw.
		euler.z = 0f;
		_dragRotation.eulerAngles = euler;
		_audioYDegree = transform.eulerAngles.y;
		ResetRotateDegree();
	}

	private void OnFingerDownEventHandler(int fingerIndex, Vector2 fingerPos)
	{
	}

	private void OnFingerDragMoveEventHandler(int fingerIndex, Vector2 fingerPos, Vector2 delta)
	{
		if (_lockDrag)
		{
			return;
		}
		// Horizontal finger motion is negated into yaw and vertical motion becomes pitch, both
		// scaled by DragSpeed.
		float yaw = -delta.x * DragSpeed;
		float pitch = delta.y * DragSpeed;
		Vector3 offset = new Vector3(pitch, yaw, 0f);
		Vector3 euler = _dragRotation.eulerAngles + offset;
		euler.x = LimitRotateEuler(euler.x);
		_dragRotation = Quaternion.Euler(euler);
		_earthLaunchBeginAngle = transform.eulerAngles;
	}

	public void ResetRotateDegree()
	{
		_audioYDegree = transform.eulerAngles.y;
	}

	/// <summary>
	/// eulerAngles reports 0..360, so wrapping comes before clamping; for example 350 becomes -10,
	/// which is kept, while 80 + 20 = 100 is clamped to 90.
	/// </summary>
	private float LimitRotateEuler(float euler)
	{
		if (euler > 180f)
		{
			euler -= 360f;
		}
		if (euler < -180f)
		{
			euler += 360f;
		}
		return Mathf.Clamp(euler, -90f, 90f);
	}

	public void FocusToTargetPos(Vector3 targetPos, Action callback)
	{
		StartCoroutine(DoFocusAni(targetPos, callback));
	}

	private IEnumerator DoFocusAni(Vector3 targetPos, Action callback)
	{
		// The lock stops LateUpdate from pulling the transform back while iTween turns it.
		_lockRotation = true;
		yield return new WaitForEndOfFrame();
		iTween.RotateTo(gameObject, Quaternion.LookRotation(targetPos - transform.position, Vector3.up).eulerAngles, 1.2f);
		yield return new WaitForSeconds(1.2f);
		_lockRotation = false;
		// Storing the tweened pose keeps the view there in drag mode; in gyro mode LateUpdate
		// eases back to the device pose.
		_dragRotation = transform.localRotation;
		if (callback != null)
		{
			callback();
		}
	}
}
