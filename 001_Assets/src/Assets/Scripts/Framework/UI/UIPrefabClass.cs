using Assets.Plugins.Common;
using UnityEngine;

namespace Assets.Scripts.Framework.UI
{
    /// <summary>
    /// 界面类：加载 GetPath() 的预制体，按下标取登记的子物体。
    /// Create: 加载 → OnResourceLoaded → OnInitialize；Dispose: OnUninitialize → OnResourceUnLoaded → 销毁
    /// </summary>
    public abstract class UIPrefabClass
    {
        public UIPrefabCpt UIPrefabCpt { get; private set; }

        public abstract string GetPath();

        public void Create(object parameter)
        {
            GameObject prefab = Resources.Load<GameObject>(GetPath());
            if (prefab == null)
            {
                Log.LogE("UIPrefabClass - Create(): prefab {0} not found.", GetPath());
                return;
            }
            GameObject go = Object.Instantiate(prefab);
            UIPrefabCpt = go.GetComponent<UIPrefabCpt>();
            OnResourceLoaded();
            OnInitialize(parameter);
        }

        public void Dispose()
        {
            if (UIPrefabCpt == null)
            {
                return;
            }
            OnUninitialize();
            OnResourceUnLoaded();
            Object.Destroy(UIPrefabCpt.gameObject);
            UIPrefabCpt = null;
        }

        protected virtual void OnResourceLoaded()
        {
        }

        protected virtual void OnResourceUnLoaded()
        {
        }

        protected virtual void OnInitialize(object parameter)
        {
        }

        protected virtual void OnUninitialize()
        {
        }

        /// <summary>
        /// 界面动作，交给界面中介处理
        /// </summary>
        protected bool Action(string id, object param = null)
        {
            return Singleton<UIStateService>.GetInstance().Action(id, param);
        }

        public GameObject GetGameObject(int index)
        {
            return UIPrefabCpt.Objects[index];
        }

        public Transform GetTransform(int index)
        {
            return GetGameObject(index).transform;
        }

        public T GetComponent<T>(int index)
        {
            return GetGameObject(index).GetComponent<T>();
        }
    }
}
