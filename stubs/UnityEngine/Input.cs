// Stand-in for Unity's UnityEngine.Input: the device's touches and gyro attitude are values the host or a
// test sets (SetTouches, gyro.attitude).
namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4,
    }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public class Gyroscope
    {
        public Quaternion attitude = Quaternion.identity;
        public bool enabled = true;
    }

    public static class Input
    {
        private static Touch[] _touches = new Touch[0];
        private static readonly Gyroscope _gyro = new Gyroscope();

        public static Touch[] touches { get { return (Touch[])_touches.Clone(); } }
        public static int touchCount { get { return _touches.Length; } }
        public static Gyroscope gyro { get { return _gyro; } }

        public static Touch GetTouch(int index) { return _touches[index]; }

        /// <summary>The touches on the screen this frame (set by the host, as the device reports them).</summary>
        public static void SetTouches(params Touch[] touches)
        {
            _touches = touches;
        }
    }
}
