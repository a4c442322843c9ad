/*
 * Turns a character's spine, neck and head toward a world point each frame, on top of the animated
 * pose. Start finds the three bones by name and removes the component if any bone is missing or a
 * prop is found. SetTarget supplies the point and flags. LateUpdate blends each bone's current
 * rotation toward a look rotation and smooths the result over frames in the *Result fields.
 */
using UnityEngine;

using Assets.Plugins.Common;
using System;

public class LookIK : MonoBehaviour
{
    private Transform headTs = null;
    private Transform neckTs = null;
    private Transform spineTs = null;
    /// <summary>
    /// The default point is far away, so the horizontal distance check in LateUpdate fails and the
    /// bones keep their own facing until SetTarget is called.
    /// </summary>
    private Vector3 targetTs = Vector3.one * 10000;
    private float yOffset = 0.0f;

    private bool _forceQuit = false;
    private bool _reTarget = false;

    private Quaternion headResult = Quaternion.identity;
    private Quaternion neckResult = Quaternion.identity;
    private Quaternion spineResult = Quaternion.identity;
    private Quaternion offsetQuat = Quaternion.Euler(90, 0, 0) * Quaternion.Euler(0, -90, 0);

    private bool closeByProp = false;

    void Start()
    {
        var t = base.gameObject.GetComponentsInChildren<Transform>();
        for (int i = 0; i < t.Length; i++)
        {
            // For each role, the first matching name in GetComponentsInChildren order wins, and
            // continue stops one transform from filling two roles. The loop stops at the first
            // name containing prop or Prop, so any bones after it are never found.
            if (spineTs == null && t[i].name.Contains("Spine1"))
            {
                spineTs = t[i];
                spineResult = spineTs.rotation;
                continue;
            }
            if (neckTs == null && t[i].name.Contains("Neck"))
            {
                neckTs = t[i];
                neckResult = neckTs.rotation;
                continue;
            }
            if (headTs == null && t[i].name.Contains("Head"))
            {
                headTs = t[i];
                headResult = headTs.rotation;
                continue;
            }

            if (t[i].name.Contains("prop"))
            {
                closeByProp = true;
                break;
            }
            if (t[i].name.Contains("Prop"))
            {
                closeByProp = true;
                break;
            }
        }

        if (spineTs == null || neckTs == null || headTs == null || closeByProp)
        {
            this.ExtDestroy();
        }
    }

    public void SetTarget(Vector3 ts, bool retarget = true, bool forceQuit = false, float offset = 0)
    {
        targetTs = ts;
        yOffset = offset;
        _forceQuit = forceQuit;

        if (!_forceQuit && retarget)
        {
            _reTarget = true;
        }
    }

    private Vector3 GetTargetPosition()
    {
        Vector3 targetPosition = targetTs;
        targetPosition.y += yOffset;
        return targetPosition;
    }

    void LateUpdate()
    {
        float speed_ratio = 0.1f;

        // 复圈后重置起始数据
        if (_reTarget)
        {
            // Restarting from the current pose stops the smoothing from sweeping in from the
            // previous target's rotations.
            _reTarget = false;

            headResult = headTs.rotation;
            neckResult = neckTs.rotation;
            spineResult = spineTs.rotation;
        }

        Vector3 head_line = GetTargetPosition() - headTs.position;
        head_line.Normalize();

        Vector3 head_lookup = head_line;

        Vector3 spine_lookup = head_line;
        // The spine follows vertical tilt at half strength, and upward tilt at a twentieth. A
        // head_line y of 0.6 becomes 0.03, while -0.6 becomes -0.3, before normalizing.
        spine_lookup.y *= 0.5f;
        if (spine_lookup.y > 0)
        {
            spine_lookup.y *= 0.1f;
        }
        spine_lookup.Normalize();

        Vector3 neck_lookup = head_line;

        Vector3 tspos = GetTargetPosition() - base.transform.position;
        tspos.y = 0;
        float dis = tspos.magnitude;

        float dot = FensaVel_Math.DotXZ(head_line, headTs.up);
        // Falls back to each bone's own up axis, easing back toward the animated pose, in four
        // cases: when the look is forced off, when the target lies roughly opposite the head's
        // facing in XZ, or when it is more than 6 or less than 0.5 units from the root
        // horizontally.
        if (_forceQuit || dot < -0.6f || dis > 6f || dis < 0.5f)
        {
            head_lookup = headTs.up;
            spine_lookup = spineTs.up;
            neck_lookup = neckTs.up;
        }

        var ht_now = headTs.rotation;
        var nk_now = neckTs.rotation;
        var sn_now = spineTs.rotation;
        var head_local = Quaternion.LookRotation(head_lookup, Vector3.up) * offsetQuat;
        var neck_local = Quaternion.LookRotation(neck_lookup, Vector3.up) * offsetQuat;
        var spine_local = Quaternion.LookRotation(spine_lookup, Vector3.up) * offsetQuat;

        // The animated rotation is pulled 30%, 40% and 95% toward the look rotation, so the head
        // turns most and the spine least. Each stored result then moves 10% of the way toward that
        // blend per frame.
        var spine_send = Quaternion.Slerp(sn_now, spine_local, 0.3f);
        var neck_send = Quaternion.Slerp(nk_now, neck_local, 0.4f);
        var head_send = Quaternion.Slerp(ht_now, head_local, 0.95f);

        headResult = Quaternion.Slerp(headResult, head_send, speed_ratio);
        neckResult = Quaternion.Slerp(neckResult, neck_send, speed_ratio);
        spineResult = Quaternion.Slerp(spineResult, spine_send, speed_ratio);

        spineTs.rotation = spineResult;
        neckTs.rotation = neckResult;
        headTs.rotation = headResult;
    }
}
