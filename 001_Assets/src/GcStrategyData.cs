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
    /// Index 0 "None" clears neither flag, and each branch sets only its own flag. Picking "TDR"
    /// after "Always" leaves AlwaysGc true, so both end up on together.
    /// </summary>
    public void Finish(int index)
    {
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
