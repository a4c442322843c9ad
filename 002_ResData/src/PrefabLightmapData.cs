using UnityEngine;

/// <summary>
/// Stores a mapping from renderers in a prefab to their baked lightmap indices and scale and offset vectors.
/// </summary>
public class PrefabLightmapData : MonoBehaviour
{
    [SerializeField]
    RendererInfo[] m_RendererInfo;
    [SerializeField]
    Texture2D[] m_Lightmaps;

    void Awake()
    {
        // RenderSettings is global, so this turns fog off for the whole scene, not just this
        // prefab.
        RenderSettings.fog = false;
        RenderSettings.fogColor = Color.black;
    }


    /// <summary>
    /// Applies again after a level load, which can replace the global lightmap set.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        OnEnable();
    }

    void OnEnable()
    {
        ReloadLightmap();
    }

    /// <summary>
    /// Set the correct lightmap and scale and offset vectors for all renderers that we have info for.
    /// </summary>
    public void ReloadLightmap()
    {
        if (m_RendererInfo == null || m_RendererInfo.Length == 0 || m_Lightmaps.Length == 0)
            return;

        // The whole global lightmap array is replaced by this prefab's textures. With offset 0 the
        // stored indices point straight into it, and the last instance to apply wins.
        LightmapData[] lightmaps = new LightmapData[m_Lightmaps.Length];

        for (int i = 0; i < m_Lightmaps.Length; i++)
        {
            lightmaps[i] = new LightmapData();
            // Only the far lightmap texture is restored.
            lightmaps[i].lightmapFar = m_Lightmaps[i];
        }

        ApplyRendererInfo(m_RendererInfo, 0);
        LightmapSettings.lightmaps = lightmaps;
    }


    static void ApplyRendererInfo(RendererInfo[] infos, int lightmapOffsetIndex)
    {
        if (infos == null) 
            return;

        for (int i = 0; i < infos.Length; i++)
        {
            var info = infos[i];
            var r = info.renderer;
            if (r != null)
            {
                // The stored index is shifted by the offset into the current lightmap array.
                r.lightmapIndex = info.lightmapIndex + lightmapOffsetIndex;
                r.lightmapTilingOffset = info.lightmapTilingOffset;
            }
        }
    }

    public Texture2D[] GetLightmaps()
    {
        return m_Lightmaps;
    }

    [System.Serializable]
    struct RendererInfo
    {
        public Renderer renderer;
        public int lightmapIndex;
        public Vector4 lightmapTilingOffset;
    }
}
