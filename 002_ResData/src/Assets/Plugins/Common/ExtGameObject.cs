/*
 * Extension helpers for GameObject, Transform, Component and Object that wrap Unity calls, some of
 * them adding null checks or recursion.
 */
using UnityEngine;

namespace Assets.Plugins.Common
{
    /// <summary>
    /// GameObject 扩展
    /// </summary>
    public static class ExtGameObject
    {
        /// <summary>
        /// 状态不同时才切换激活
        /// </summary>
        public static void ExtSetActive(this GameObject go, bool active)
        {
            // Null objects are ignored, and SetActive is skipped when the state already matches.
            if (go != null && go.activeSelf != active)
            {
                go.SetActive(active);
            }
        }

        /// <summary>
        /// 自身及所有子物体设为同一层
        /// </summary>
        public static void ExtSetLayerRecursively(this GameObject go, int layer)
        {
            // Recurses depth first through every descendant; go itself must not be null.
            go.layer = layer;
            for (int i = 0; i < go.transform.childCount; i++)
            {
                go.transform.GetChild(i).gameObject.ExtSetLayerRecursively(layer);
            }
        }

        /// <summary>
        /// 销毁组件
        /// </summary>
        public static void ExtDestroy(this Component component)
        {
            // Null components are ignored. Unity's Destroy takes effect at the end of the current
            // frame.
            if (component != null)
            {
                Object.Destroy(component);
            }
        }

        /// <summary>
        /// 自身及子物体上的组件
        /// </summary>
        public static T[] ExtGetComponentsInChildren<T>(this GameObject go, bool includeInactive)
        {
            // A null object gives an empty array instead of throwing.
            return go == null ? new T[0] : go.GetComponentsInChildren<T>(includeInactive);
        }

        /// <summary>
        /// 子路径上物体的组件
        /// </summary>
        public static T ExtGetComponent<T>(this Transform trans, string childPath)
        {
            // Transform.Find takes a slash-separated path relative to trans. If the child is
            // missing, the result is default(T).
            Transform child = trans.Find(childPath);
            return child == null ? default(T) : child.GetComponent<T>();
        }
    
        /// <summary>
        /// 按名字在所有子孙中查找
        /// </summary>
        public static Transform ExtFindChild(this Transform trans, string name)
        {
            for (int i = 0; i < trans.childCount; i++)
            {
                Transform child = trans.GetChild(i);
                // Each child is checked before its own subtree, so the first match in depth-first
                // order wins, not the shallowest match.
                Transform found = child.name == name ? child : child.ExtFindChild(name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public static void ExtSetLocalPosition(this Transform trans, Vector3 position)
        {
            trans.localPosition = position;
        }

        /// <summary>
        /// The copy is returned as Object, so callers must cast it.
        /// </summary>
        public static Object ExtInstantiate(this Object original)
        {
            return Object.Instantiate(original);
        }

        public static void ExtDontDestroyOnLoad(this GameObject go)
        {
            // Keeps go alive across scene loads; Unity applies this to root objects.
            Object.DontDestroyOnLoad(go);
        }

        public static T ExtGetComponent<T>(this GameObject go)
        {
            return go.GetComponent<T>();
        }

        public static void ExtSetPosition(this Transform trans, Vector3 position)
        {
            trans.position = position;
        }

        public static void ExtSetRotation(this Transform trans, Quaternion rotation)
        {
            trans.rotation = rotation;
        }
    }
}
