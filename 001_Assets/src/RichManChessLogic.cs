/*
 * Moves the transform's local position in a straight line to a target over FinishTime seconds,
 * measured on Time.realtimeSinceStartup from the caller's BeginTime. Starting a move while another
 * is running first snaps to the old target.
 */
using UnityEngine;

public class RichManChessLogic : MonoBehaviour
{
	public Vector3 StartPos;

	public Vector3 TargetPos;

	public float FinishTime;

	public float BeginTime;

	public float PassTime;

	public bool IsMoveing;

	public void StartMoving(float finishTime, float beginTime, Vector3 targetPos)
	{
		if (IsMoveing)
		{
			base.transform.localPosition = TargetPos;
		}
		// A zero or negative duration teleports to the target and stops any motion.
		if (finishTime <= 0f)
		{
			base.transform.localPosition = targetPos;
			IsMoveing = false;
			return;
		}
		IsMoveing = true;
		BeginTime = beginTime;
		FinishTime = finishTime;
		PassTime = 0f;
		TargetPos = targetPos;
		StartPos = base.transform.localPosition;
	}

	private void Update()
	{
		if (IsMoveing)
		{
			PassTime = Time.realtimeSinceStartup - BeginTime;
			// With BeginTime 10, a current time of 10.5 and FinishTime 2, progress is 0.25. An
			// earlier current time gives negative progress, which Vector3.Lerp clamps to StartPos.
			float progress = PassTime / FinishTime;
			if (progress > 1f)
			{
				progress = 1f;
				IsMoveing = false;
			}
			base.transform.localPosition = Vector3.Lerp(StartPos, TargetPos, progress);
		}
	}
}
