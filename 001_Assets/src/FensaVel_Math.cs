using UnityEngine;

/// <summary>
/// 数学工具
/// </summary>
public static class FensaVel_Math
{
    /// <summary>
    /// 水平面（XZ）上的点积
    /// </summary>
    public static float DotXZ(Vector3 a, Vector3 b)
    {
        return a.x * b.x + a.z * b.z;
    }
}
