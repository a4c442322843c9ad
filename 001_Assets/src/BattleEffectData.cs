/*
 * A two-option radio-button cheat that turns off battle effects on the action manager when the
 * second option is chosen.
 */
using UnityEngine;
using AGE;

public class BattleEffectData : ICheatData
{
    public string Name()
    {
        return "Battle Effect";
    }

    public string[] Items()
    {
        return new[] { "Default", "Close" };
    }

    public void Finish(int index)
    {
        // If no action manager exists yet, the choice is dropped, not kept for later.
        if (ActionManager.Instance != null)
        {
            ActionManager.Instance.noEffect = (index == 1);
        }
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
