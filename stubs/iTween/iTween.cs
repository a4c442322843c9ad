// Stand-in for the iTween plug-in: RotateTo turns an object to the given angles over the loop's frames,
// with iTween's default ease (easeOutExpo).
using UnityEngine;

public class iTween : MonoBehaviour
{
    private Quaternion _from;
    private Quaternion _to;
    private float _time;
    private float _elapsed;

    public static void RotateTo(GameObject target, Vector3 rotation, float time)
    {
        iTween tween = target.AddComponent<iTween>();
        tween._from = target.transform.rotation;
        tween._to = Quaternion.Euler(rotation);
        tween._time = time;
    }

    private static float EaseOutExpo(float t)
    {
        return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
    }

    private void Update()
    {
        _elapsed += Time.deltaTime;
        float t = _time > 0f ? Mathf.Clamp01(_elapsed / _time) : 1f;
        transform.rotation = Quaternion.SlerpUnclamped(_from, _to, EaseOutExpo(t));
        if (t >= 1f)
        {
            Destroy(this);
        }
    }
}
