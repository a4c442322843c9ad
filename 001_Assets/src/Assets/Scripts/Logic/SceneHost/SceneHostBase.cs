/*
 * MonoBehaviour base that forwards Unity callbacks to virtual hooks: Awake goes to vInitialize,
 * Update to vUpdate, LateUpdate to vLateUpdate, and OnDestroy to vUnInitialize.
 */
using Assets.Plugins.Common;
using Assets.Scripts.Logic.MoveSync;
using UnityEngine;

namespace Assets.Scripts.Logic.SceneHost
{
    /// <summary>
    /// 场景宿主：随场景对象初始化、每帧更新、销毁；每帧先推进移动同步时钟
    /// </summary>
    public class SceneHostBase : MonoBehaviour
    {
        public virtual void vInitialize()
        {
        }

        public virtual void vUnInitialize()
        {
        }

        public virtual void vUpdate()
        {
        }

        public virtual void vLateUpdate()
        {
        }

        private void Awake()
        {
            vInitialize();
        }

        private void Update()
        {
            // Advances the movement-sync time before vUpdate runs, so subclass update code sees
            // the current frame's delta.
            Singleton<MoveSyncTime>.GetInstance().UpdateDelta();
            vUpdate();
        }

        private void LateUpdate()
        {
            vLateUpdate();
        }

        private void OnDestroy()
        {
            vUnInitialize();
        }
    }
}
