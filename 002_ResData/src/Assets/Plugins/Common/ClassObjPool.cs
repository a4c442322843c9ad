/*
 * Pool that hands out the most recently returned object, or a new one bound to this pool. It
 * stamps each handout with a fresh sequence number and calls OnUse.
 */
namespace Assets.Plugins.Common
{
    /// <summary>
    /// 类对象池：取出时复用释放回来的对象，池空时新建
    /// </summary>
    public class ClassObjPool<T> : ClassObjPoolBase where T : PooledClassObject, new()
    {
        public T CreateObject()
        {
            T obj;
            if (pool.Count > 0)
            {
                obj = (T)pool[pool.Count - 1];
                pool.RemoveAt(pool.Count - 1);
            }
            else
            {
                obj = new T();
                // The holder is set only at creation, so reused objects keep the pool that made
                // them.
                obj.holder = this;
            }
            obj.usingSeq = ++reqSeq;
            obj.OnUse();
            return obj;
        }

        public void DestroyObject(T obj)
        {
            obj.Release();
        }

        public override void Release(PooledClassObject obj)
        {
            // Returned objects go on the end and CreateObject takes from the end, so reuse is last
            // in, first out.
            pool.Add(obj);
        }
    }
}
