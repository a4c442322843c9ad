/*
 * Each checker gets a name and an integer limit, measures one value through Check, and reports it
 * as a key/value pair marked as an error when it exceeds the limit. The factory maps type strings
 * to checkers and recognizes only "uidrawcall".
 */
using UnityEngine;

namespace Assets.Plugins.Common.CNS.Snapshots
{
    /// <summary>
    /// 抓拍时检测
    /// </summary>
    public abstract class SnapshotChecker
    {
        private string _name;
        private int _limit;

        /// <summary>
        /// 执行检测
        /// </summary>
        /// <returns>数值，检等于或小于配置的值为正常</returns>
        protected abstract int Check();

        public void Create(string name, int limit)
        {
            _name = name;
            _limit = limit;
        }

        public void Done(out string key, out string value)
        {
            int v = Check();
            key = _name;
            // With limit 30 and value 42, the value becomes "42（错误，标准&lt;=30）".
            if (v <= _limit)
                value = v.ToString();
            else
                value = string.Format("{0}（错误，标准&lt;={1}）", v, _limit);
        }
    }

    public static class SnapshotCheckerFactory
    {
        public static SnapshotChecker CreateChecker(string type)
        {
            switch (type)
            {
                case "uidrawcall":
                    return new UISnapshotChcker();
            }
            // An unknown type returns null, which makes Snapshot.Create fail.
            return null;
        }
    }
    
    /// <summary>
    /// UI采样检测
    /// </summary>
    public class UISnapshotChcker : SnapshotChecker
    {
        protected override int Check()
        {
            return UIDrawCall.activeList.size;
        }
    }
}
