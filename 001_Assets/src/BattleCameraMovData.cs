/*
 * Adds a radio-button debug option that can switch on the movable battle camera through the static
 * SSKFixedCamera.EnableMoveCam flag.
 */
using UnityEngine;
using Assets.Scripts.Logic.Battle;
using Assets.Scripts.Logic.Boot;
using Assets.Scripts.Framework.AssetService;
using Assets.Scripts.Framework.AssetService.Preloader;
using Assets.Plugins.Common;

public class BattleCameraMovData :ICheatData
{
    public BattleCameraMovData()
    {

    }

    public string Name() { return "BattleCameraMov"; }

    public string[] Items()
    {
        string[] items = { "Default", "Enable" };
        return items;
    }

    public void Finish(int index)
    {
        // Only "Enable" writes the flag; "Default" leaves it as it was, so this option never turns
        // movement back off.
        if (index == 1)
        {
            SSKFixedCamera.EnableMoveCam = true;
        }
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
