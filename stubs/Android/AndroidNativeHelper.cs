// Stand-in for the Android native bridge (the project's AndroidNativeHelper calls the Java side):
// paths come from the settings ANDROID_MAIN_OBB_PATH and ANDROID_APK_PATH.
using System;

namespace Assets.Plugins.Common
{
    public static class AndroidNativeHelper
    {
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
