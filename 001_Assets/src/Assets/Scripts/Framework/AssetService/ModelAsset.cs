using UnityEngine;

namespace Assets.Scripts.Framework.AssetService
{
    /// <summary>
    /// 模型资源：物体、变换与动画组件
    /// </summary>
    public class ModelAsset
    {
        public GameObject Go;
        public Transform Tf;
        public Animation AnimationCpt;

        public ModelAsset(GameObject go)
        {
            Go = go;
            Tf = go.transform;
            AnimationCpt = go.GetComponent<Animation>();
        }
    }
}
