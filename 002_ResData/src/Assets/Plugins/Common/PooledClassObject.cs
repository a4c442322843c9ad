namespace Assets.Plugins.Common
{
    /// <summary>
    /// 被池化的class基类
    /// </summary>
    public class PooledClassObject
    {
        /// <summary>
        /// 当前所在池的编号
        /// </summary>
        public uint usingSeq;

        /// <summary>
        /// 持有对象池
        /// </summary>
        public IObjPoolCtrl holder;

        /// <summary>
        /// 是否进行释放检查
        /// </summary>
        public bool bChkReset = true;

        /// <summary>
        /// 被取出时调用
        /// </summary>
        public virtual void OnUse()
        { }

        /// <summary>
        /// 被放回时调用
        /// </summary>
        public virtual void OnRelease()
        { }

        /// <summary>
        /// 将本对象释放会持有它的池
        /// </summary>
        public void Release()
        {
            // OnRelease runs first so the subclass resets its state before the pool can hand the
            // object out again. holder must be set before Release.
            OnRelease();
            holder.Release(this);
        }
    }
}
