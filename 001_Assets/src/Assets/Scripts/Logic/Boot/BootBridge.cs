using UnityEngine;

namespace Assets.Scripts.Logic.Boot
{
    /// <summary>
    /// 启动桥：退出程序
    /// </summary>
    public static class BootBridge
    {
        public static void ApplicationQuit()
        {
            Application.Quit();
        }
    }
}
