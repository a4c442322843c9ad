/*
 * A three-option radio-button cheat: option 1 turns off battle glow, option 2 turns on battle
 * debug at login, and option 0 changes nothing.
 */
using UnityEngine;
using Assets.Scripts.Logic.Battle;

public class BattleTestData : ICheatData
{
    public string Name()
    {
        return "Battle Test";
    }

    public string[] Items()
    {
        return new[] {"Default", "CloseGlow", "BattleDebug"};
    }

    public void Finish(int index)
    {
        // Each option sets only its own flag, and the other flag keeps its current value.
        if (index == 1)
        {
            BattleUtility.BattleEnableGlow = false;
        }
        else if (index == 2)
        {
            BattleUtility.BattleDebugByLogin = true;
        }
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
