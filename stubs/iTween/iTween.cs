// Stand-in for the iTween plug-in: RotateTo turns an object and MoveTo moves it along a path over the
// loop's frames with the chosen ease, sending its "onupdate" and "oncomplete" messages by method name.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInQuad,
        easeOutQuad,
        easeInOutQuad,
        easeOutExpo,
        linear,
    }

    private Quaternion _fromRotation;
    private Quaternion _toRotation;
    private Vector3[] _path;
    private float _time;
    private float _elapsed;
    private EaseType _ease = EaseType.easeOutExpo;
    private string _onUpdate;
    private GameObject _onUpdateTarget;
    private string _onComplete;
    private GameObject _onCompleteTarget;

    public static void RotateTo(GameObject target, Vector3 rotation, float time)
    {
        iTween tween = target.AddComponent<iTween>();
        tween._fromRotation = target.transform.rotation;
        tween._toRotation = Quaternion.Euler(rotation);
        tween._time = time;
    }

    /// <summary>Moves along "path" at "speed" (or over "time"), world positions unless "islocal".</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween._path = (Vector3[])((Vector3[])args["path"]).Clone();
        float length = 0f;
        for (int i = 1; i < tween._path.Length; i++)
        {
            length += Vector3.Distance(tween._path[i - 1], tween._path[i]);
        }
        tween._time = args.ContainsKey("speed") ? length / (float)args["speed"] : (float)args["time"];
        if (args.ContainsKey("easetype"))
        {
            tween._ease = (EaseType)args["easetype"];
        }
        tween._onUpdate = args["onupdate"] as string;
        tween._onUpdateTarget = (args["onupdatetarget"] as GameObject) ?? target;
        tween._onComplete = args["oncomplete"] as string;
        tween._onCompleteTarget = (args["oncompletetarget"] as GameObject) ?? target;
    }

    /// <summary>Stops every tween on the object, without their callbacks.</summary>
    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            tween.enabled = false;
            Destroy(tween);
        }
    }

    private float Ease(float t)
    {
        switch (_ease)
        {
            case EaseType.easeInQuad: return t * t;
            case EaseType.easeOutQuad: return t * (2f - t);
            case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
            case EaseType.linear: return t;
            default: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
        }
    }

    /// <summary>
    /// Moves along straight segments between the points, while iTween's MoveTo curves through them
    /// with a spline.
    /// </summary>
    private Vector3 PointOnPath(float fraction)
    {
        float length = 0f;
        for (int i = 1; i < _path.Length; i++)
        {
            length += Vector3.Distance(_path[i - 1], _path[i]);
        }
        float left = fraction * length;
        for (int i = 1; i < _path.Length; i++)
        {
            float segment = Vector3.Distance(_path[i - 1], _path[i]);
            if (left <= segment && segment > 0f)
            {
                return Vector3.Lerp(_path[i - 1], _path[i], left / segment);
            }
            left -= segment;
        }
        return _path[_path.Length - 1];
    }

    private void Update()
    {
        _elapsed += Time.deltaTime;
        float t = _time > 0f ? Mathf.Clamp01(_elapsed / _time) : 1f;
        if (_path != null)
        {
            // The "islocal" argument is never read, so the path is always applied as world
            // positions, unlike iTween, which uses local positions when it is true.
            transform.position = PointOnPath(Ease(t));
            if (_onUpdate != null)
            {
                _onUpdateTarget.SendMessage(_onUpdate);
            }
        }
        else
        {
            transform.rotation = Quaternion.SlerpUnclamped(_fromRotation, _toRotation, Ease(t));
        }
        if (t >= 1f)
        {
            Destroy(this);
            if (_onComplete != null)
            {
                _onCompleteTarget.SendMessage(_onComplete);
            }
        }
    }
}
