/*
 * Restores a scene prefab instance from serialized data: materials and lightmap settings for its
 * renderers, and local transforms for its descendants. SerializeIn matches each renderer's
 * GameObject name, with "(Clone)" removed, against RenderableRenderInfo.Key. It then loads the
 * listed materials, lets SceneMaterialSerializeMgr reattach their textures, and collects every
 * loaded asset in one list. That list is returned as object and must later go to
 * ReleaseSceneSerializeMaterial, which unloads each asset and empties the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Plugins.Common;
using Assets.Scripts.Framework.AssetService;


[Serializable]
public class RenderableRenderInfo
{
    public string Key;
    public string[] MaterialPaths;
    public bool IsParticleRender;
    public Vector4 LightmapTilingOffset;
    public int LightmapIndex;
    public float LightMapScale;

    //是否启用了新建筑模板，启用则第一层prop不挂描边Renderer
    public bool IsNewPropUsed;

    //原UnityStaticComponent中获取到的
    public bool CastShadow;
    public bool RecvShadow;
    public bool UseLightProbes;
}

[Serializable]
public class SpaceInfo
{
    public string NodeName;
    public Vector3 Pos;
    public Quaternion Rot;
    public Vector3 Scl;

}

[Serializable]
public class SceneRenderableInfo
{
    public string ExportGroupName;         // 预设体组名字
    public SpaceInfo RootSpaceInfo = new SpaceInfo();
    public SpaceInfo[] ChildSpaceInfos = null;
    public bool SyncLoad = false;
    public bool DisableOnLow = false;
    public bool IsVisibleCheckInDistance = false;
    public int VisibleCheckDistance = 0;
    public string PrefabName;
    public RenderableRenderInfo[] RenderInfo;
    public Bounds AABB;

    //防止序列化
    [NonSerialized]
    public bool InFrustum;                  // 是否在视野

    //额外信息，一般指Unity中UnityStaticComponent的ExtraInfo字段
    public string ExtraInfo;
}



public class SceneSerialize : ScriptableObject
{
    //-----------------场景数据
    public string SceneName;
    public string[] LightMaps;
    public SceneRenderableInfo[] RenderableInfos = null;

    /// <summary>
    /// 还原Node的Serialize信息
    /// </summary>
    public static object SerializeIn(GameObject Go, SceneRenderableInfo serializeData)
    {
        List<BaseAsset> assets = new List<BaseAsset>();
        RenderableRenderInfo[] RendererInfo = serializeData.RenderInfo;

        if (RendererInfo != null && 0 < RendererInfo.Length)
        {
            Renderer[] Renderers = ExtGameObject.ExtGetComponentsInChildren<Renderer>(Go, true);

            if (Renderers != null)
            {
                for (int i = 0; i < Renderers.Length; ++i)
                {
                    Renderer itRenderer = Renderers[i];

                    string goName = itRenderer.gameObject.name;
                    // Removing every "(Clone)" occurrence lets an instantiated name such as
                    // "Wall(Clone)" match the key "Wall".
                    goName = goName.Replace("(Clone)", string.Empty);

                    for (int j = 0; j < RendererInfo.Length; ++j)
                    {
                        RenderableRenderInfo info = RendererInfo[j];

                        // Only the first info with a matching Key is used. Particle renderers are
                        // matched but left untouched, so they keep their own materials and
                        // lightmap settings.
                        if (goName == info.Key)
                        {
                            if (!info.IsParticleRender)
                            {
                                // A slot stays null when its path is empty or its load fails, and
                                // the renderer receives that null entry; the array length always
                                // equals MaterialPaths.Length.
                                Material[] sharedMaterials = new Material[info.MaterialPaths.Length];

                                for (int k = 0; k < info.MaterialPaths.Length; ++k)
                                {
                                    string matResName = info.MaterialPaths[k];
                                    if (matResName != null && matResName != "")
                                    {
                                        BaseAsset asset = Singleton<AssetService>.GetInstance().LoadPrimitiveAsset(matResName);
                                        if (asset != null && asset.Resource != null && asset.Resource.Content != null)
                                        {
                                            sharedMaterials[k] = asset.Resource.Content as Material;
                                            // The material path doubles as the key into
                                            // SceneMaterials, and the texture assets loaded there
                                            // join the same list.
                                            SceneMaterialSerializeMgr.RecoverMaterial(sharedMaterials[k], matResName, ref assets);
                                        }
                                        // Added even when the load failed; the release loop skips
                                        // null entries.
                                        assets.Add(asset);
                                    }
                                    else
                                    {
                                        Log.LogE("SerializeIn matResName nil {0}", goName);
                                    }
                                }
                                itRenderer.sharedMaterials = sharedMaterials;
                                itRenderer.lightmapIndex = info.LightmapIndex;
                                itRenderer.lightmapTilingOffset = info.LightmapTilingOffset;
                            }
                            break;
                        }
                    }
                }
            }
        }

        SpaceInfo[] spaceInfos = serializeData.ChildSpaceInfos;
        if (spaceInfos != null && 0 < spaceInfos.Length)
        {
            // Starts with an empty name, which only builds the node path shown in error logs.
            SceneSerialize.SerializeInChildNodesSpaceInfo(Go.transform, spaceInfos, string.Empty);
        }

        return assets;
    }

    /// <summary>
    /// 释放Renderable加载的资源
    /// </summary>
    public static void ReleaseSceneSerializeMaterial(object assets)
    {
        if (assets != null)
        {
            // Anything other than the List<BaseAsset> returned by SerializeIn is ignored; clearing
            // the list afterwards means a second call unloads nothing.
            List<BaseAsset> dynamicResNames = (assets as List<BaseAsset>);
            if (dynamicResNames != null)
            {
                for (int i = 0; i < dynamicResNames.Count; ++i)
                {
                    BaseAsset asset = dynamicResNames[i];
                    if (asset != null)
                    {
                        Singleton<AssetService>.GetInstance().Unload(asset);
                    }
                }
                dynamicResNames.Clear();
            }
        }
    }

    /// <summary>
    /// Walks the whole subtree depth first. Each descendant gets the local position, rotation and
    /// scale of the first SpaceInfo whose NodeName equals its name, and tfRoot itself is not
    /// changed. The array is searched flat, so equal names at different levels get the same values.
    /// An unmatched child is logged, but its subtree is still visited. The name argument grows as
    /// the path above tfRoot: starting from "" at root Go, a grandchild C under B logs as
    /// "/Go/B/C".
    /// </summary>
    public static void SerializeInChildNodesSpaceInfo(Transform tfRoot, SpaceInfo[] spaceInfos, string name)
    {
        if (tfRoot == null)
        {
            Log.LogE(string.Format("SerializeInChildNodes Failed，tfRoot Null {0}", name));
            return;
        }

        if (spaceInfos == null)
        {
            Log.LogE(string.Format("SerializeInChildNodes Failed，spaceInfos Null {0}", name));
            return;
        }

        for (int i = 0; i < tfRoot.childCount; ++i)
        {
            Transform tfChild = tfRoot.GetChild(i);

            bool isFound = false;

            for (int j = 0; j < spaceInfos.Length; ++j)
            {
                if (tfChild.gameObject.name == spaceInfos[j].NodeName)
                {
                    tfChild.localPosition = spaceInfos[j].Pos;
                    tfChild.localRotation = spaceInfos[j].Rot;
                    tfChild.localScale = spaceInfos[j].Scl;
                    isFound = true;
                    break;
                }
            }

            if (isFound == false)
            {
                Log.LogE(string.Format("SerializeInChildNodes Failed，Name{0}/{1}/{2}", name, tfRoot.gameObject.name, tfChild.gameObject.name));
            }

            SerializeInChildNodesSpaceInfo(tfChild, spaceInfos, string.Format("{0}/{1}", name, tfRoot.gameObject.name));
        }
    }
}
