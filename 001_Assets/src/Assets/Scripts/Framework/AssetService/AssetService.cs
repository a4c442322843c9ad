using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Plugins.Common;
using Assets.Plugins.Resource;
using Assets.Scripts.Framework.CoroutinesService;
using UnityEngine;

namespace Assets.Scripts.Framework.AssetService
{
    /// <summary>
    /// 资源加载服务：按路径加载与卸载资源，更新后预加载资源表（Config/PreloadList）中的资源
    /// </summary>
    public class AssetService : Singleton<AssetService>
    {
        /// <summary>
        /// 每次卸载资源后都回收内存
        /// </summary>
        public static bool AlwaysGc;

        /// <summary>
        /// 模型使用漫反射着色器
        /// </summary>
        public static bool ModelDiffuseShader;

        /// <summary>
        /// 更新后预加载的资源路径
        /// </summary>
        public readonly List<string> PreloadList = new List<string>();

        public override bool Initialize()
        {
            TextAsset list = Resources.Load<TextAsset>("Config/PreloadList");
            if (list != null)
            {
                foreach (string line in list.text.Split('\n'))
                {
                    if (line.Trim().Length > 0)
                    {
                        PreloadList.Add(line.Trim());
                    }
                }
            }
            return true;
        }

        public BaseAsset LoadPrimitiveAsset(string path)
        {
            CResource resource = MonoSingleton<ResourceService>.GetInstance().GetResource(path);
            return resource == null ? null : new BaseAsset(resource);
        }

        public void Unload(BaseAsset asset)
        {
            if (asset != null)
            {
                MonoSingleton<ResourceService>.GetInstance().UnloadResource(asset.Resource, true);
            }
        }

        /// <summary>
        /// 每帧加载一个资源并报告进度；任一资源加载失败则以失败结束
        /// </summary>
        public void StartPreloadAfterUpdate(bool resourceUpdated, Action<bool> onFinished, Action<float> onProgress)
        {
            MonoSingleton<CoroutinesService.CoroutinesService>.GetInstance().StartGlobalCoroutine(Preload(onFinished, onProgress));
        }

        private IEnumerator Preload(Action<bool> onFinished, Action<float> onProgress)
        {
            for (int i = 0; i < PreloadList.Count; i++)
            {
                yield return null;
                if (LoadPrimitiveAsset(PreloadList[i]) == null)
                {
                    Log.LogE("AssetService - Preload: {0} not found.", PreloadList[i]);
                    onFinished(false);
                    yield break;
                }
                onProgress((i + 1f) / PreloadList.Count);
            }
            onFinished(true);
        }
    }
}
