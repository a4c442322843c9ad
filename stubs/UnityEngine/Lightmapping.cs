// Stand-in for Unity's global render settings: RenderSettings fog and LightmapSettings' lightmaps (kept as set).
namespace UnityEngine
{
    public static class RenderSettings
    {
        public static bool fog;
        public static Color fogColor;
    }

    public class LightmapData
    {
        public Texture2D lightmapFar;
    }

    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps = new LightmapData[0];
    }
}
