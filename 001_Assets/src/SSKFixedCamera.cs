/// <summary>
/// 战斗固定相机
/// </summary>
public class SSKFixedCamera
{
    /// <summary>
    /// 允许移动相机
    /// </summary>
    public static bool EnableMoveCam;
}
