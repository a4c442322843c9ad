/*
 * Runs the hall scene's camera and touch input. While enabled, it listens to FingerInputManager. A
 * short, nearly still tap with finger 0 that misses the UI is raycast into the Hall3D and Road
 * layers, and the hits are offered nearest first to On3DObjectClick until one returns true. Drags
 * that do not start on the UI go to the callbacks set by SetDragCallback. The camera tracks
 * CameraFollowNode in LateUpdate, and Focus moves that node with a coroutine, shaped by
 * FocusCurve, either toward a target's LookPos and LookAt children or back to its local origin.
 */
using Assets.Plugins.Common;

public class ShowHallSceneA : UnityEngine.MonoBehaviour
{
	public ShowHallSceneA()
	{
	}

	/// <summary>
	/// -1 means the mask is not computed yet. Both masks are worked out on first use and shared by
	/// all instances.
	/// </summary>
	private static int _3DObjectLayerMask = -1;
	private static int _newbieGuideUILayerMask = -1;

	private static int ObjectLayerMask3D
	{
		get
		{
			if(-1 == _3DObjectLayerMask)
			{
				// Adding two single-layer masks of different layers acts as a bitwise OR of the
				// two.
				_3DObjectLayerMask = UnityEngine.LayerMask.GetMask("Hall3D") + UnityEngine.LayerMask.GetMask("Road");
			}
			return _3DObjectLayerMask;
		}

	}

	private static int NewbieGuideUILayerMask
	{
		get
		{
			if(-1 == _newbieGuideUILayerMask)
			{
				_newbieGuideUILayerMask = 1 << UnityEngine.LayerMask.NameToLayer("NewbieGuideUI");
			}
			return _newbieGuideUILayerMask;
		}

	}

	public System.Predicate<UnityEngine.RaycastHit> On3DObjectClick;
	public System.Predicate<int> CanPosChange;
	public UnityEngine.Transform NpcNode;
	public UnityEngine.Transform BirdNode;
	public UnityEngine.Transform[] PlayerNodes;
	public UnityEngine.Camera TargetCamera;
	public UnityEngine.Transform CameraFollowNode;
	public UnityEngine.Transform CameraSlideRangeMin;
	public UnityEngine.Transform CameraSlideRangeMax;
	public UnityEngine.Animation Anim;
	private int _currentPos = 1;
	private System.Action<int, UnityEngine.Vector2, UnityEngine.Vector2> _onDragStart;
	private System.Action<int, UnityEngine.Vector2> _onDragEnd;
	private System.Action<int, UnityEngine.Vector2, UnityEngine.Vector2> _onDragMove;

	private void OnEnable()
	{
		FingerInputManager.OnFingerDown += OnFingerDownEvent;
		FingerInputManager.OnFingerUp += OnFingerUpEvent;
		FingerInputManager.OnFingerDragBegin += HandleOnDragBegin;
		FingerInputManager.OnFingerDragMove += HandleOnDragMove;
		FingerInputManager.OnFingerDragEnd += HandleOnDragEnd;
	}
	private void OnDisable()
	{
		FingerInputManager.OnFingerDown -= OnFingerDownEvent;
		FingerInputManager.OnFingerUp -= OnFingerUpEvent;
		FingerInputManager.OnFingerDragBegin -= HandleOnDragBegin;
		FingerInputManager.OnFingerDragMove -= HandleOnDragMove;
		FingerInputManager.OnFingerDragEnd -= HandleOnDragEnd;
	}
	public void Initialize()
	{
		// Starts as an unfocus over 0.1 s, easing the follow node back to local zero and identity
		// rotation.
		Focus(false, null, 0.1f, null);
	}

	public void Uninitialize()
	{
		_currentPos = 1;
	}

	public float TestAnimTime = 0f;
	private bool _isInFocus = false;
	private bool _isInPlayFocusCoroutine = false;
	private UnityEngine.Coroutine CameraFocuCoroutine = null;
	public UnityEngine.AnimationCurve FocusCurve;
	public UnityEngine.Transform[] Nodes;
	private UnityEngine.Vector3 _cameraFollowValocity = UnityEngine.Vector3.zero;

	private void LateUpdate()
	{
		// Lerp with t = 1 returns the target, so the rotation snaps to the node each frame, while
		// the position eases toward it with SmoothDamp.
		TargetCamera.transform.rotation = UnityEngine.Quaternion.Lerp(TargetCamera.transform.rotation, CameraFollowNode.rotation, 1f);
		TargetCamera.transform.position = UnityEngine.Vector3.SmoothDamp(TargetCamera.transform.position, CameraFollowNode.position, ref _cameraFollowValocity, 0.01f);
	}

	public bool IsPlaying()
	{
		return Anim.isPlaying;
	}

	public void SetFingerDownCallBack(System.Predicate<UnityEngine.RaycastHit> callBack)
	{
		On3DObjectClick = callBack;
	}

	private UnityEngine.Vector2 _fingerDownPos;

	private void OnFingerDownEvent(int fingerIndex, UnityEngine.Vector2 fingerPos)
	{
		if(0 == fingerIndex)
		{
			// Only finger 0's press point is stored; OnFingerUpEvent uses it to measure how far
			// the finger moved.
			_fingerDownPos = fingerPos;
		}
	}

	private void OnFingerUpEvent(int fingerIndex, UnityEngine.Vector2 fingerPos, float timeHeldDown)
	{
		if(0 != fingerIndex)
		{
			return;
		}
		// A tap counts only if held for at most 0.3 s and moved at most 10 pixels (sqrMagnitude
		// 100). A move of (6,8) gives 100 and still counts; a move of (8,8) gives 128 and is
		// ignored.
		if(timeHeldDown > 0.3f)
		{
			return;
		}
		UnityEngine.Vector2 deltaMovement = fingerPos - _fingerDownPos;
		if(deltaMovement.sqrMagnitude > 100)
		{
			return;
		}
		UnityEngine.RaycastHit[] hitList = GetFingerHits(fingerPos);
		if(null != hitList)
		{
			// Handlers are tried from the nearest hit outward, and the loop stops at the first one
			// that returns true.
			bool isClick = false;
			for(int i = 0; i < hitList.Length; i++)
			{
				UnityEngine.RaycastHit h = hitList[i];
				if(null != h.transform && null != On3DObjectClick)
				{
					isClick = On3DObjectClick(h);
				}
				if(isClick)
				{
					break;
				}
			}
		}
	}

	public bool IsFingerClickUI(UnityEngine.Vector2 fingerPos)
	{
		if(null != UICamera.currentCamera)
		{
			UnityEngine.Ray rayObj = UICamera.currentCamera.ScreenPointToRay(fingerPos);
			int cullingMask = UICamera.currentCamera.cullingMask;
			// The NewbieGuideUI bit is removed from the UI camera mask, so hits on that layer do
			// not count as a UI click. XOR clears the bit here only because the check just
			// confirmed it is set.
			if(0 < (cullingMask & NewbieGuideUILayerMask))
			{
				cullingMask = cullingMask ^ NewbieGuideUILayerMask;
			}
			// A hit on any remaining UI layer makes GetFingerHits return null and stops a drag
			// from starting.
			bool isHit = UnityEngine.Physics.Raycast(rayObj, float.PositiveInfinity, cullingMask);
			if(isHit)
			{
				return true;
			}
		}
		return false;
	}

	public UnityEngine.RaycastHit[] GetFingerHits(UnityEngine.Vector2 fingerPos)
	{
		if(IsFingerClickUI(fingerPos))
		{
			return null;
		}
		UnityEngine.Camera targetCamera = TargetCamera;
		if(null == targetCamera)
		{
			return null;
		}
		UnityEngine.Ray rayObj = targetCamera.ScreenPointToRay(fingerPos);
		UnityEngine.RaycastHit[] hitList = UnityEngine.Physics.RaycastAll(rayObj, float.PositiveInfinity, ObjectLayerMask3D);
		if(null == hitList)
		{
			return null;
		}
		// RaycastAll returns hits in no set order, so they are sorted by distance, nearest first.
		System.Array.Sort(hitList, (h1,  h2) =>
		{
			return h1.distance.CompareTo(h2.distance);
		}
		);
		return hitList;
	}

	private void HandleOnDragBegin(int fingerIndex, UnityEngine.Vector2 fingerPos, UnityEngine.Vector2 startPos)
	{
		// Only the start of a drag is checked against the UI; move and end are always forwarded.
		if(IsFingerClickUI(fingerPos))
		{
			return;
		}
		if(null != _onDragStart)
		{
			_onDragStart(fingerIndex, fingerPos, startPos);
		}
	}

	private void HandleOnDragEnd(int fingerIndex, UnityEngine.Vector2 fingerPos)
	{
		if(null != _onDragEnd)
		{
			_onDragEnd(fingerIndex, fingerPos);
		}
	}

	private void HandleOnDragMove(int fingerIndex, UnityEngine.Vector2 fingerPos, UnityEngine.Vector2 delta)
	{
		if(null != _onDragMove)
		{
			_onDragMove(fingerIndex, fingerPos, delta);
		}
	}

	public void SetDragCallback(System.Action<int, UnityEngine.Vector2, UnityEngine.Vector2> start, System.Action<int, UnityEngine.Vector2, UnityEngine.Vector2> move, System.Action<int, UnityEngine.Vector2> end)
	{
		_onDragStart = start;
		_onDragEnd = end;
		_onDragMove = move;
	}

	public bool IsInFocus()
	{
		return _isInFocus;
	}

	public bool IsInFocusCoroutine()
	{
		return _isInPlayFocusCoroutine;
	}

	public void Focus(bool isFocus, UnityEngine.Transform targetTF, float focusTime, System.Action finishCallback)
	{
		// Stopping the running focus keeps a single coroutine moving the node; the stopped
		// coroutine's finishCallback never runs.
		if(null != CameraFocuCoroutine)
		{
			StopCoroutine(CameraFocuCoroutine);
		}
		CameraFocuCoroutine = StartCoroutine(CameraFocusCoroutine(isFocus, targetTF, focusTime, finishCallback));
	}

	private System.Collections.IEnumerator CameraFocusCoroutine(bool isFocus, UnityEngine.Transform targetTF, float focusTime, System.Action finishCallback)
	{
		_isInPlayFocusCoroutine = true;
		if(isFocus)
		{
			// If either child is missing, the camera stays put, but the 0.2 s wait and the
			// callback still happen.
			var poiTF = targetTF.ExtFindChild("LookPos");
			var lookAtTF = targetTF.ExtFindChild("LookAt");
			if(null != poiTF && null != lookAtTF)
			{
				_isInFocus = true;
				var orgEulerAngles = CameraFollowNode.eulerAngles;
				var orgPos = CameraFollowNode.position;
				var endPos = poiTF.position;

				UnityEngine.Quaternion endRot;
				UnityEngine.Quaternion orgRot;
				orgRot = CameraFollowNode.rotation;
				// The node is briefly placed and aimed at the end pose to read the target
				// rotation, keeping the original roll (z). Its starting pose is restored
				// afterwards.
				CameraFollowNode.position = endPos;
				CameraFollowNode.LookAt(lookAtTF, UnityEngine.Vector3.up);
				var endEulerAngles = CameraFollowNode.eulerAngles;
				endEulerAngles.z = orgEulerAngles.z;
				CameraFollowNode.eulerAngles = endEulerAngles;
				endRot = CameraFollowNode.rotation;
				CameraFollowNode.rotation = orgRot;
				CameraFollowNode.position = orgPos;

				var advance = endPos - orgPos;
				var currentTime = 0f;
				var currentPos = orgPos;
				var currentRot = orgRot;
				while(true)
				{
					currentTime = currentTime + UnityEngine.Time.deltaTime;
					if(currentTime >=focusTime)
					{
						currentPos = endPos;
						currentRot = endRot;
						CameraFollowNode.ExtSetPosition(currentPos);
						CameraFollowNode.ExtSetRotation(currentRot);
					}
					else
					{
						// Progress is elapsed time over focusTime, fed through FocusCurve. With
						// focusTime 0.5 and 0.25 s elapsed, t is 0.5 and the position is orgPos +
						// advance * FocusCurve(0.5).
						var interpValue = focusTime > 0f ? currentTime / focusTime : 1f;
						var curveValue = FocusCurve.Evaluate(interpValue);
						currentPos = orgPos + advance * curveValue;
						currentRot = UnityEngine.Quaternion.Lerp(orgRot, endRot, curveValue);

						CameraFollowNode.ExtSetPosition(currentPos);
						CameraFollowNode.ExtSetRotation(currentRot);
						// Waits one frame before the next step.
						yield return 1;
						continue;
					}
					break;
				}
			}
		}
		else
		{
			// Unfocus eases the local position toward zero and the rotation toward identity, which
			// is the parent's own pose.
			var orgLocalPos = CameraFollowNode.localPosition;
			var orgLocalRot = CameraFollowNode.localRotation;
			var currentTime = 0f;
			while(true)
			{
				currentTime = currentTime + UnityEngine.Time.deltaTime;
				if(currentTime >=focusTime)
				{
					CameraFollowNode.localPosition = UnityEngine.Vector3.zero;
					CameraFollowNode.localRotation = UnityEngine.Quaternion.identity;
				}
				else
				{
					// This branch runs only while elapsed time is below focusTime, so focusTime is
					// positive here.
					var interpValue = currentTime / focusTime;
					var curveValue = FocusCurve.Evaluate(interpValue);
					CameraFollowNode.localPosition = orgLocalPos * (1f - curveValue);
					CameraFollowNode.localRotation = UnityEngine.Quaternion.Lerp(orgLocalRot, UnityEngine.Quaternion.identity, curveValue);
					yield return 1;
					continue;
				}
				break;
			}
			// Cleared only after the unfocus motion has finished.
			_isInFocus = false;
		}
		// After the motion, the coroutine waits 0.2 s, then one more end of frame before calling
		// the callback. IsInFocusCoroutine stays true through all of it.
		yield return new UnityEngine.WaitForSeconds(0.2f);
		if(null != finishCallback)
		{
			yield return new UnityEngine.WaitForEndOfFrame();
			finishCallback();
		}
		_isInPlayFocusCoroutine = false;
	}
}
