// Stand-in for the Android native bridge (the project's AndroidNativeHelper calls the Java side):
// paths come from the settings ANDROID_MAIN_OBB_PATH and ANDROID_APK_PATH, charging from
// ANDROID_POWER_CHARGING ("1"); switching the battery service is recorded.
using System;

namespace Assets.Plugins.Common
{
    public static class AndroidNativeHelper
    {
        /// <summary>Whether the battery plug-in is switched on.</summary>
        public static bool BatteryServiceEnabled;

        public static void EnableBatteryService(bool enable)
        {
            BatteryServiceEnabled = enable;
        }

        public static bool IsPowerCharging()
        {
            return Environment.GetEnvironmentVariable("ANDROID_POWER_CHARGING") == "1";
        }

        public static string Android_GetMainObbPath()
        {
            return Environment.GetEnvironmentVariable("ANDROID_MAIN_OBB_PATH") ?? string.Empty;
        }

        public static string Android_GetApkAbsPath()
        {
            return Environment.GetEnvironmentVariable("ANDROID_APK_PATH") ?? string.Empty;
        }
    }
}
