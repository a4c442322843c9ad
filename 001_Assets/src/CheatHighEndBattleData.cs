/*
 * A radio-button cheat that controls the high-end battle and high-end movie preferences stored in
 * PlayerPrefs.
 */
using UnityEngine;

public class CheatHighEndBattleData : ICheatData
{
    public string Name()
    {
        return "Highend Battle";
    }

    public string[] Items()
    {
        return new[] { "Default", "ON", "OFF" };
    }

    public void Finish(int index)
    {
        if (index == 1)
        {
            // ON deletes both keys and turns on the debug flag. OFF writes "guided" to both keys
            // but does not clear the flag.
            PlayerPrefs.DeleteKey("HighEndBattle");
            PlayerPrefs.DeleteKey("HighEndMovie");
            GlobalDebug.DungeonDebug.IsEnableHighEndBattle = true;
        }
        if (index == 2)
        {
            PlayerPrefs.SetString("HighEndBattle", "guided");
            PlayerPrefs.SetString("HighEndMovie", "guided");
        }
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
