/*
 * A three-option radio-button cheat that sets the auto test story flag on Boot: option 1 sets it
 * to true and option 2 to false.
 */
using UnityEngine;
using Assets.Scripts.Logic.Boot;

public class CheatAutoTestStoryData : ICheatData
{
    public string Name()
    {
        return "Auto Test Story";
    }

    public string[] Items()
    {
        return new[] { "Default", "ON", "OFF" };
    }

    public void Finish(int index)
    {
        // Option 0 leaves the flag at its current value.
        if (index == 1)
        {
            Boot.OpenAutoTestStory = true;
        }
        if (index == 2)
        {
            Boot.OpenAutoTestStory = false;
        }
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
