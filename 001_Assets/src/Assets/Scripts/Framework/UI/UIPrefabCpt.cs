using UnityEngine;

namespace Assets.Scripts.Framework.UI
{
    /// <summary>
    /// 界面预制体根组件：按下标登记界面用到的子物体
    /// </summary>
    public class UIPrefabCpt : MonoBehaviour
    {
        public GameObject[] Objects;
    }
}
