/*
 * Adds a radio-button debug option that sets three static BattleUtility flags for battle resource
 * loading. Each non-default row writes all three flags, so the result does not depend on an
 * earlier pick.
 */
using UnityEngine;
using Assets.Scripts.Logic.Battle;
using Assets.Scripts.Logic.Boot;
using Assets.Scripts.Framework.AssetService;
using Assets.Scripts.Framework.AssetService.Preloader;
using Assets.Plugins.Common;
using Assets.Scripts.Logic.Pandora;

public class BattleLoadToolData : ICheatData
{
    public BattleLoadToolData()
    {

    }

    public string Name() { return "Battle Load"; }

    public string[] Items()
    {
        string[] items = { "Default", "Start", "Close", "StartDebug" };
        return items;
    }

    public void Finish(int index)
    {
        // Index 0 "Default" matches no branch and leaves the flags as they were.
        if (index == 1)
        {
            BattleUtility.BattleDynamicAsyncLoadEnable = true;
            BattleUtility.BattleSaveSyncResEnable = true;
            BattleUtility.BattleAsyncDebug = false;
        }
        else if (index == 2)
        {
            // "Close" turns dynamic async loading off but keeps BattleSaveSyncResEnable on, as
            // every row does.
            BattleUtility.BattleDynamicAsyncLoadEnable = false;
            BattleUtility.BattleSaveSyncResEnable = true;
            BattleUtility.BattleAsyncDebug = false;
        }
        else if (index == 3)
        {
            // "StartDebug" matches "Start" except that BattleAsyncDebug is also set.
            BattleUtility.BattleDynamicAsyncLoadEnable = true;
            BattleUtility.BattleSaveSyncResEnable = true;
            BattleUtility.BattleAsyncDebug = true;
        }
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
