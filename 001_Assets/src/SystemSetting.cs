/*
 * Chooses a device level and applies matching texture and resolution settings.
 */
using UnityEngine;

/// <summary>
/// 系统设置：设备档次与按档次调整的画质
/// </summary>
public class SystemSetting
{
    public enum DeviceLevel
    {
        Lowend,
        Mediumend,
        Highend,
    }

    public static bool IsForceDeviceLevel;
    public static DeviceLevel ForceDeviceLevel = DeviceLevel.Highend;
    public static bool IsGmVisible;
    public static bool EnableTdrLimit;

    public DeviceLevel CurrentLevel { get; private set; }

    /// <summary>
    /// 按设备档次重设画质：低档机贴图减半；强制720时把屏幕降到720高
    /// </summary>
    public void ResetByLevelChange()
    {
        // Without the force flag, the level is always Highend.
        CurrentLevel = IsForceDeviceLevel ? ForceDeviceLevel : DeviceLevel.Highend;
        // Low-end devices get a masterTextureLimit of 1, which skips the top mipmap level and
        // halves texture size. Other levels use full size.
        QualitySettings.masterTextureLimit = CurrentLevel == DeviceLevel.Lowend ? 1 : 0;
        if (Assets.Scripts.Logic.Boot.Boot.ForceResize720 && Screen.height > 720)
        {
            // Keeps the aspect ratio using integer math: 2400 by 1080 becomes 1600 by 720, in
            // fullscreen.
            Screen.SetResolution(Screen.width * 720 / Screen.height, 720, true);
        }
    }
}
