using UnityEngine;

namespace Assets.Plugins.Common
{
    /// <summary>
    /// GameObject 扩展
    /// </summary>
    public static class ExtGameObject
    {
        /// <summary>
        /// 状态不同时才切换激活
        /// </summary>
        public static void ExtSetActive(this GameObject go, bool active)
        {
            if (go != null && go.activeSelf != active)
            {
                go.SetActive(active);
            }
        }
    }
}
