// Stand-in for Unity's UnityEngine.Time: the clock advances by the delta the caller passes to the loop.
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeSinceLevelLoad { get { return time; } }
        public static int frameCount { get; private set; }

        internal static void Advance(float delta)
        {
            deltaTime = delta * timeScale;
            time += deltaTime;
            // Sums the unscaled deltas passed in, where Unity follows the real clock.
            realtimeSinceStartup += delta;
            frameCount++;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            deltaTime = time = realtimeSinceStartup = 0f;
            frameCount = 0;
        }
    }
}
