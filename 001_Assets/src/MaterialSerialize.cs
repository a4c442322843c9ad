/*
 * Keeps a table from material asset path to the textures that material should carry, loaded from
 * one serialized asset, and puts those textures back on a loaded material. LoadSceneMaterials must
 * run before RecoverMaterial, which only finds entries present in SceneMaterials. RecoverMaterial
 * hands every texture asset it loads to the caller's list, so the caller can unload them later.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Plugins.Common;

[Serializable]
public class MaterialTextureSerialize
{
    public string TexPropertyName;
    public string TexPathName;
}

[Serializable]
public class MaterialSerialize
{
    public string MaterialPathName;
    public MaterialTextureSerialize[] Textures;
}


/// <summary>
/// Material及其引用贴图序列化结构
/// </summary>
public class SceneMaterialSerialize : ScriptableObject
{
    public MaterialSerialize[] Materials;
}

public static class SceneMaterialSerializeMgr
{
    public static string AssetPathAndName = "Scene/PrefabMaterial/SceneMaterial_Serialize.asset";

    /// <summary>
    /// Keyed by MaterialSerialize.MaterialPathName; SceneSerialize.SerializeIn looks it up with the
    /// same path string it used to load the material.
    /// </summary>
    public static Dictionary<string, MaterialSerialize> SceneMaterials = new Dictionary<string, MaterialSerialize>();

    /// <summary>
    /// 加载材质序列化数据
    /// </summary>
    public static void LoadSceneMaterials()
    {
        // Clearing first makes a reload replace the table. Entries are added with Dictionary.Add,
        // so two materials with the same MaterialPathName in the asset make the load throw
        // ArgumentException.
        SceneMaterials.Clear();
        Assets.Scripts.Framework.AssetService.BaseAsset asset = Singleton<Assets.Scripts.Framework.AssetService.AssetService>.GetInstance().LoadPrimitiveAsset("Scene/PrefabMaterial/SceneMaterial_Serialize");
        if (asset != null && asset.Resource != null && asset.Resource.Content != null)
        {
            SceneMaterialSerialize ser = asset.Resource.Content as SceneMaterialSerialize;
            if (ser != null)
            {
                if (ser.Materials != null)
                {
                    MaterialSerialize[] matSers = ser.Materials;
                    for (int i = 0; i < matSers.Length; ++ i)
                    {
                        SceneMaterials.Add(matSers[i].MaterialPathName, matSers[i]);
                    }
                }
                else
                {
                    Assets.Plugins.Common.Log.LogE("LoadSceneMaterials ser.Materials Nil");
                }
            }
            else
            {
                Assets.Plugins.Common.Log.LogE("SceneMaterialSerialize Change Failed");
            }
        }
        else
        {
            Assets.Plugins.Common.Log.LogE("SceneMaterialSerialize Load Failed");
        }
        // The serialized asset is handed to Unload on every branch, after its entries have been
        // copied into the table.
        Singleton<Assets.Scripts.Framework.AssetService.AssetService>.GetInstance().Unload(asset);
    }

    public static void RecoverMaterial(Material matObj, string key, ref List<Assets.Scripts.Framework.AssetService.BaseAsset> resultAssets)
    {
        MaterialSerialize matSer;
        if (matObj != null
            && SceneMaterialSerializeMgr.SceneMaterials.TryGetValue(key, out matSer)
            && matSer != null
            && matSer.Textures != null)
        {
            for (int i = 0; i < matSer.Textures.Length; ++i)
            {
                MaterialTextureSerialize texSer = matSer.Textures[i];
                // Entries missing a path or a property name are skipped. Otherwise the loaded
                // asset is added to resultAssets even when it failed to load or is not a Texture;
                // ReleaseSceneSerializeMaterial skips null entries when releasing.
                if (texSer != null && texSer.TexPathName != null && texSer.TexPropertyName != null)
                {
                    Assets.Scripts.Framework.AssetService.BaseAsset texAsset = Singleton<Assets.Scripts.Framework.AssetService.AssetService>.GetInstance().LoadPrimitiveAsset(texSer.TexPathName);
                    if (texAsset != null && texAsset.Resource != null && texAsset.Resource.Content != null)
                    {
                        Texture tex = texAsset.Resource.Content as Texture;
                        if (tex != null)
                        {
                            matObj.SetTexture(texSer.TexPropertyName, tex);
                        }
                    }
                    resultAssets.Add(texAsset);
                }
            }
        }
    }
}
