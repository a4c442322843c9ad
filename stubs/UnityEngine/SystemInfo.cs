// Stand-in for Unity's UnityEngine.SystemInfo: the device's names, from the settings
// UNITY_DEVICE_MODEL and UNITY_DEVICE_NAME (else a generic model and the machine's name).
using System;

namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceModel { get { return Environment.GetEnvironmentVariable("UNITY_DEVICE_MODEL") ?? "Generic Android device"; } }
        public static string deviceName { get { return Environment.GetEnvironmentVariable("UNITY_DEVICE_NAME") ?? Environment.MachineName; } }
    }
}
