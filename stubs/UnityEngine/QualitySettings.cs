// Stand-in for Unity's UnityEngine.QualitySettings: the values set on it are kept (no renderer).
namespace UnityEngine
{
    public static class QualitySettings
    {
        public static int antiAliasing;
        public static int masterTextureLimit;
    }
}
