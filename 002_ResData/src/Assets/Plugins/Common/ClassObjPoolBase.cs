using System;
using System.Collections.Generic;

namespace Assets.Plugins.Common
{
    /// <summary>
    /// 对象池基类
    /// </summary>
    public abstract class ClassObjPoolBase : IObjPoolCtrl
    {
        /// <summary>
        /// 请求序列号
        /// </summary>
        protected UInt32 reqSeq = 0;

        /// <summary>
        /// 引用池
        /// </summary>
        protected List<object> pool = new List<object>(128);

        #region property
        /// <summary>
        /// 池容量
        /// </summary>
        public int capacity
        {
            // List<T>.Capacity throws ArgumentOutOfRangeException when set below the current
            // count. The pool starts at 128.
            set
            {
                pool.Capacity = value;
            }

            get
            {
                return pool.Capacity;
            }
        }
        #endregion

        /// <summary>
        /// 释放对象到池
        /// </summary>
        /// <param name="obj"></param>
        abstract public void Release(PooledClassObject obj);
    }
}
