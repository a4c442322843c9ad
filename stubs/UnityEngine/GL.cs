// Stand-in for Unity's UnityEngine.GL: there is no renderer, so drawing calls have no effect.
namespace UnityEngine
{
    public static class GL
    {
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor)
        {
        }
    }
}
