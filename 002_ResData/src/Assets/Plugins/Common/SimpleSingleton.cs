/*
 * Creates one T with its parameterless constructor on the first GetInstance. There is no
 * Initialize step, and other code can still create further instances.
 */
namespace Assets.Plugins.Common
{
    /// <summary>
    /// 简单单例：第一次取实例时创建
    /// </summary>
    public class SimpleSingleton<T> where T : new()
    {
        private static T s_instance;

        public static T GetInstance()
        {
            if (s_instance == null)
            {
                s_instance = new T();
            }
            return s_instance;
        }
    }
}
