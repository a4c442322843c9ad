// Stand-in for the device's native restart (the project's NativeHelper calls into Android): records the call.
using UnityEngine;

namespace Assets.Plugins.Common
{
    public static class NativeHelper
    {
        /// <summary>Restarts asked of the device.</summary>
        public static int RestartCount;

        public static void Restart()
        {
            RestartCount++;
            Debug.Log("NativeHelper - Restart(): the device restarts the app.");
        }
    }
}
