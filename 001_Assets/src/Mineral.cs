/*
 * Moves a mineral back and forth along local x, reversing at inner left and right bounds. Move
 * stores the speed and bounds and back-dates the start time by the elapsed time. It then places
 * the object where CalcCurPos says it would be after that time. Each Update then steps x by speed
 * times frame time and reflects any overshoot at a bound. If the reflected x passes the opposite
 * bound too, x is recomputed from the start time instead. CalcCurPos resets the direction whenever
 * it runs, so speed and bounds must already be stored.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Mineral : MonoBehaviour
{
    public int MineralID {
        set; get;
    }

    public MineralType mineralType;
    [SerializeField][HideInInspector]
    public float GrabSpeed;

    private bool _moving = false;
    private BornDirection _curDir;
    private Vector3 _bornPos;
    private Vector3 _topLeft;
    private Vector3 _bottomRight;
    private float _innerLeft;
    private float _innerRight;
    private float _moveSpeed;
    private float _startMovingTime;

    private Transform _cachedTransform;
    public Transform CachedTransform
    {
        get
        {
            if (_cachedTransform == null)
            {
                _cachedTransform = transform;
            }
            return _cachedTransform;
        }
    }

    void Start()
    {
        _cachedTransform = transform;
    }

    void Update()
    {
        UpdateMoving();
    }

    private void UpdateMoving()
    {
        // Nothing moves until Move has set the moving flag and CalcCurPos has chosen a direction.
        if (!_moving || _curDir == BornDirection.None)
        {
            return;
        }

        Vector3 localPos = CachedTransform.localPosition;
        // The direction's integer value sets the sign of the step.
        float disPerFrame = _moveSpeed * (int)_curDir * Time.deltaTime;
        float newPosX = localPos.x + disPerFrame;
        if (_curDir == BornDirection.Right)
        {
            if (newPosX >= _innerRight)
            {
                _curDir = BornDirection.Left;
                // The overshoot is mirrored back inside: with an inner right of 4 and a new x of
                // 4.5, x becomes 3.5 and the direction turns left.
                newPosX = _innerRight - (newPosX - _innerRight);
                // A step wider than the inner span would mirror past the left bound as well, so
                // the time-based position is used.
                if (newPosX <= _innerLeft)
                {
                    Vector3 curPos = CalcCurPos(_bornPos, Time.time - _startMovingTime);
                    newPosX = curPos.x;
                }
            }
        }
        else
        {
            if (newPosX <= _innerLeft)
            {
                _curDir = BornDirection.Right;
                newPosX = _innerLeft + (_innerLeft - newPosX);
                if (newPosX >= _innerRight)
                {
                    Vector3 curPos = CalcCurPos(_bornPos, Time.time - _startMovingTime);
                    newPosX = curPos.x;
                }
            }
        }
        localPos.x = newPosX;
        CachedTransform.localPosition = localPos;
    }

    public void Move(Vector3 bornPos, float speed, Vector3 topLeft, Vector3 bottomRight, float innerLeft, float innerRight, float timeElapsed)
    {
        _moving = true;
        _bornPos = bornPos;
        _moveSpeed = speed;
        _topLeft = topLeft;
        _bottomRight = bottomRight;
        _innerLeft = innerLeft;
        _innerRight = innerRight;

        // Back-dating keeps later recomputations in step with the spawn's elapsed time.
        _startMovingTime = Time.time - timeElapsed;
        Vector3 curLocalPos = CalcCurPos(_bornPos, timeElapsed);
        CachedTransform.localPosition = curLocalPos;
    }

    private Vector3 CalcCurPos(Vector3 bornPos, float timeElapsed)
    {
        // This reads the stored born position, not the parameter; a positive x starts moving left,
        // otherwise right.
        if (_bornPos.x > 0)
        {
            _curDir = BornDirection.Left;
        }
        else
        {
            _curDir = BornDirection.Right;
        }

        if (timeElapsed <= 0)
        {
            return bornPos;
        }

        float distance = _moveSpeed * timeElapsed;
        float horizontalDis = _bottomRight.x - _topLeft.x;
        // This counts full crossings of the outer width: a distance of 25 over a width of 10 gives
        // 2.5, which is an even count, so the direction is kept and the remainder is 5.
        float ctnt = distance / horizontalDis;
        float flooredCtnt = Mathf.FloorToInt(ctnt);
        float remainder = (ctnt - flooredCtnt) * horizontalDis;
        // An odd number of whole crossings means the mineral is heading back. With a width of 10
        // and a distance of 15, the count is 1, so the direction flips and the remainder of 5 is
        // applied that way.
        if (flooredCtnt % 2 == 0)
        {
            bornPos.x += remainder * (int)_curDir;
        }
        else
        {
            _curDir = (BornDirection)((int)_curDir * -1);
            bornPos.x += remainder * (int)_curDir;
        }
        return bornPos;
    }
}
