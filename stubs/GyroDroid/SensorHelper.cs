// Stand-in for GyroDroid's SensorHelper: the device rotation is the gyro attitude the host sets on Input.gyro.
using UnityEngine;

public enum RotationFallbackType
{
    RotationQuaternion,
}

public static class SensorHelper
{
    public static Quaternion rotation { get { return Input.gyro.attitude; } }

    public static void ActivateRotation()
    {
        Input.gyro.enabled = true;
    }

    public static bool TryForceRotationFallback(RotationFallbackType fallbackType)
    {
        return true;
    }
}
