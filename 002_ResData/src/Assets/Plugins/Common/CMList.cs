/*
 * List subclass whose Release empties the contents. The allocated capacity stays, because
 * List.Clear keeps it.
 */
using System.Collections.Generic;

namespace Assets.Plugins.Common
{
    /// <summary>
    /// 列表，Release 时清空
    /// </summary>
    public class CMList<T> : List<T>
    {
        public CMList()
        {
        }

        public CMList(int capacity) : base(capacity)
        {
        }

        public void Release()
        {
            Clear();
        }
    }
}
