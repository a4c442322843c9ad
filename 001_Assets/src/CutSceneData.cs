/*
 * Adds a radio-button debug option that sets the static Boot.OpenRepeatCutScene flag: "Close"
 * clears it and "Open" sets it.
 */
using UnityEngine;
using Assets.Scripts.Logic.Battle;
using Assets.Scripts.Logic.Boot;
using Assets.Scripts.Framework.AssetService;
using Assets.Scripts.Framework.AssetService.Preloader;
using Assets.Plugins.Common;
using Assets.Scripts.Logic.Pandora;

public class CutSceneData : ICheatData
{
    public CutSceneData()
    {

    }

    public string Name() { return "Cut Scene"; }

    public string[] Items()
    {
        string[] items = {"Default", "Close", "Open"};
        return items;
    }

    public void Finish(int index)
    {
        // Index 0 "Default" writes nothing, so the flag keeps whatever value it already had.
        if (index == 1)
        {
            Boot.OpenRepeatCutScene = false;
        }
		else if (index == 2)
		{
			Boot.OpenRepeatCutScene = true;
        }
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
