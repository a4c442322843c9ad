namespace Assets.Plugins.Common
{
    /// <summary>
    /// 对象池控制接口
    /// </summary>
    public interface IObjPoolCtrl
    {
        /// <summary>
        /// 释放对象到池
        /// </summary>
        void Release(PooledClassObject obj);
    }
}
