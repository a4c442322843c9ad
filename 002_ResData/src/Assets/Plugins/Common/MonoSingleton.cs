/*
 * Gives a MonoBehaviour subclass one lazily created instance: the first GetInstance builds a
 * GameObject named after the type, adds the component and calls Initialize.
 */
using UnityEngine;

namespace Assets.Plugins.Common
{
    /// <summary>
    /// 挂在自己GameObject上的单例组件：第一次取实例时创建并初始化
    /// </summary>
    public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T s_instance;

        public static T GetInstance()
        {
            if (s_instance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                s_instance = go.AddComponent<T>();
                // Initialize runs after s_instance is set, so an Initialize that calls GetInstance
                // receives this same instance instead of creating another.
                s_instance.Initialize();
            }
            return s_instance;
        }

        /// <summary>
        /// 实例是否存在
        /// </summary>
        public static bool IsValidate()
        {
            return s_instance != null;
        }

        public virtual bool Initialize()
        {
            return true;
        }

        public virtual void Uninitialize()
        {
        }
    }
}
