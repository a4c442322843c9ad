/*
 * Adds a radio-button debug option that forces the device level used by SystemSetting. Each
 * non-default row sets IsForceDeviceLevel and ForceDeviceLevel, then calls ResetByLevelChange on
 * the SystemSetting singleton. In every branch both fields are already written when the reset
 * runs.
 */
using UnityEngine;
using Assets.Scripts.Logic.Battle;
using Assets.Scripts.Logic.Boot;
using Assets.Scripts.Framework.AssetService;
using Assets.Scripts.Framework.AssetService.Preloader;
using Assets.Plugins.Common;
using Assets.Scripts.Logic.Pandora;

public class ForceDeviceLevelData : ICheatData
{
    public ForceDeviceLevelData()
    {

    }

    public string Name() { return "Force Device Level"; }

    public string[] Items()
    {
        string[] items = { "Default", "High", "Medium", "Low", "Low_TexFull" };
        return items;
    }

    /// <summary>
    /// Index 0 "Default" matches no branch, so an earlier forced level stays in place.
    /// </summary>
    public void Finish(int index)
    {
        if (index == 1)
        {
            SystemSetting.IsForceDeviceLevel = true;
            SystemSetting.ForceDeviceLevel = SystemSetting.DeviceLevel.Highend;
            SimpleSingleton<SystemSetting>.GetInstance().ResetByLevelChange();
        }
        else if (index == 2)
        {
            SystemSetting.IsForceDeviceLevel = true;
            SystemSetting.ForceDeviceLevel = SystemSetting.DeviceLevel.Mediumend;
            SimpleSingleton<SystemSetting>.GetInstance().ResetByLevelChange();
        }
        else if (index == 3)
        {
            SystemSetting.IsForceDeviceLevel = true;
            SystemSetting.ForceDeviceLevel = SystemSetting.DeviceLevel.Lowend;
            SimpleSingleton<SystemSetting>.GetInstance().ResetByLevelChange();
        }
        else if (index == 4)
        {
            // "Low_TexFull" is Low plus masterTextureLimit 0, which in Unity means full-resolution
            // textures. It is set after ResetByLevelChange, so it replaces any value that call may
            // have chosen.
            SystemSetting.IsForceDeviceLevel = true;
            SystemSetting.ForceDeviceLevel = SystemSetting.DeviceLevel.Lowend;
            SimpleSingleton<SystemSetting>.GetInstance().ResetByLevelChange();
            UnityEngine.QualitySettings.masterTextureLimit = 0;
        }
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
