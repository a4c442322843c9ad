/*
 * Adds a radio-button debug option that sets Boot.DisableUIEffect from the chosen row.
 */
using UnityEngine;
using Assets.Scripts.Logic.Battle;
using Assets.Scripts.Logic.Boot;
using Assets.Scripts.Framework.AssetService;
using Assets.Scripts.Framework.AssetService.Preloader;
using Assets.Plugins.Common;

public class UIEffectData : ICheatData
{
    public UIEffectData()
    {

    }

    public string Name() { return "UIEffect"; }

    public string[] Items()
    {
        string[] items = { "Enable", "Disable" };
        return items;
    }

    public void Finish(int index)
    {
        // The flag runs opposite to the labels: index 1 "Disable" sets DisableUIEffect true, and
        // "Enable" sets it false.
        Boot.DisableUIEffect = (index == 1);
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
