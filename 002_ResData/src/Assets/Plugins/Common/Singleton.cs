/*
 * Base for plain-class singletons: the first GetInstance creates T and calls its Initialize,
 * ignoring the bool that Initialize returns.
 */
namespace Assets.Plugins.Common
{
    /// <summary>
    /// 单例基类：第一次取实例时创建并初始化
    /// </summary>
    public class Singleton<T> where T : Singleton<T>, new()
    {
        private static T s_instance;

        public static T GetInstance()
        {
            if (s_instance == null)
            {
                s_instance = new T();
                // The instance is assigned before Initialize, so an Initialize that calls
                // GetInstance gets this instance back.
                s_instance.Initialize();
            }
            return s_instance;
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
