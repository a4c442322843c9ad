using UnityEngine;
using Assets.Scripts.Logic.Battle;
using Assets.Scripts.Logic.Boot;
using Assets.Scripts.Framework.AssetService;
using Assets.Scripts.Framework.AssetService.Preloader;
using Assets.Plugins.Common;
using Assets.Scripts.Logic.Pandora;

public class GcStrategyData : ICheatData
{
    public GcStrategyData()
    {

    }

    public string Name() { return "Gc Strategy"; }

    public string[] Items()
    {
        string[] items = { "None", "TDR", "Always" };
        return items;
    }

    /// <summary>
    /// Both flags are cleared first, so "None" turns both off and only one strategy is on at a time.
    /// </summary>
    public void Finish(int index)
    {
        SystemSetting.EnableTdrLimit = false;
        AssetService.AlwaysGc = false;
        if (index == 1)
        {
            SystemSetting.EnableTdrLimit = true;
        }
        else if (index == 2)
        {
            AssetService.AlwaysGc = true;
        }
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }

}
