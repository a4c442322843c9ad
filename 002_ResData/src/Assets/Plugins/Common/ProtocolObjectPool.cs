/*
 * Keeps released protocol objects in one stack per class ID and hands them out again from Get. Get
 * calls OnUse on every object it returns, whether the object is reused or new.
 */
using System.Collections.Generic;

namespace Assets.Plugins.Common
{
    /// <summary>
    /// 协议对象池：按类ID缓存释放的协议对象
    /// </summary>
    public static class ProtocolObjectPool
    {
        private static readonly Dictionary<int, Stack<ProtocolObject>> _pools = new Dictionary<int, Stack<ProtocolObject>>();

        /// <summary>
        /// 取出一个对象，池空时新建
        /// </summary>
        public static T Get<T>() where T : ProtocolObject, new()
        {
            T obj = null;
            Stack<ProtocolObject> pool;
            // GetClassID is an instance method, so a fresh T is built just to read the ID. A
            // missing or empty stack falls through to new T().
            if (_pools.TryGetValue(new T().GetClassID(), out pool) && pool.Count > 0)
            {
                // The cast needs every object under one ID to be a T; two types sharing an ID
                // would throw InvalidCastException here.
                obj = (T)pool.Pop();
            }
            obj = obj ?? new T();
            obj.OnUse();
            return obj;
        }

        /// <summary>
        /// 释放对象回池
        /// </summary>
        public static void Release(ProtocolObject obj)
        {
            Stack<ProtocolObject> pool;
            if (!_pools.TryGetValue(obj.GetClassID(), out pool))
            {
                pool = new Stack<ProtocolObject>();
                _pools.Add(obj.GetClassID(), pool);
            }
            // Contains stops a double release from pushing one object twice, which would hand that
            // object to two later callers.
            if (!pool.Contains(obj))
            {
                pool.Push(obj);
            }
        }
    }
}
