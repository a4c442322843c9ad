/*
 * Adds a radio-button debug option that sets Boot.EnableStaticBatchForScene from the chosen row.
 */
using UnityEngine;
using Assets.Scripts.Logic.Battle;
using Assets.Scripts.Logic.Boot;
using Assets.Scripts.Framework.AssetService;
using Assets.Scripts.Framework.AssetService.Preloader;
using Assets.Plugins.Common;
using Assets.Scripts.Logic.Pandora;

public class StaticBatch : ICheatData
{
    public StaticBatch()
    {

    }

    public string Name() { return "StaticBatch"; }

    public string[] Items()
    {
        string[] items = { "Off", "On" };
        return items;
    }

    public void Finish(int index)
    {
        // Both rows assign the flag: index 1 "On" gives true, while index 0 "Off" or any other
        // index gives false.
        Boot.EnableStaticBatchForScene = (index == 1);
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
