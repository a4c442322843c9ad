/*
 * Adds a radio-button debug option that can set SystemSetting.IsGmVisible.
 */
using UnityEngine;
using Assets.Scripts.Logic.Battle;
using Assets.Scripts.Logic.Boot;
using Assets.Scripts.Framework.AssetService;
using Assets.Scripts.Framework.AssetService.Preloader;
using Assets.Plugins.Common;
using Assets.Scripts.Logic.Pandora;

public class GMData : ICheatData
{
    public GMData()
    {

    }

    public string Name() { return "GM"; }

    public string[] Items()
    {
        string[] items = { "Hide", "Show" };
        return items;
    }

    public void Finish(int index)
    {
        // Only "Show" writes the flag; "Hide" leaves it unchanged and never sets it back to false.
        if (index == 1)
        {
            SystemSetting.IsGmVisible = true;
        }
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
