/*
 * Adds a radio-button debug option that stores the selected row index directly in Boot.ForceLOD.
 */
using UnityEngine;
using Assets.Scripts.Logic.Battle;
using Assets.Scripts.Logic.Boot;
using Assets.Scripts.Framework.AssetService;
using Assets.Scripts.Framework.AssetService.Preloader;
using Assets.Plugins.Common;
using Assets.Scripts.Logic.Pandora;

public class ForceLodData : ICheatData
{
    public ForceLodData()
    {

    }

    public string Name() { return "Force LOD"; }

    public string[] Items()
    {
        string[] items = { "Default", "Lod1", "Lod2", "Lod3", "Lod4", "Lod5", "Lod6" };
        return items;
    }

    public void Finish(int index)
    {
        // There is no mapping here: "Default" stores 0 and "Lod1" to "Lod6" store 1 to 6, so the
        // labels must stay in this order.
        Boot.ForceLOD = index;
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
