/*
 * A radio-button cheat with ON and OFF. Only ON acts, by setting the dungeon battle debug flag, so
 * OFF and Default leave the flag unchanged.
 */
using UnityEngine;
using static GlobalDebug;

public class CheatBattleDebugData : ICheatData
{
    public string Name()
    {
        return "BattleDebug";
    }

    public string[] Items()
    {
        return new[] { "Default", "ON", "OFF" };
    }

    public void Finish(int index)
    {
        if (index == 1)
        {
            DungeonDebug.BattleDebug = true;

        }
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
