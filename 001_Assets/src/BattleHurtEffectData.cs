/*
 * Offers two radio-button options, but Finish ignores the chosen index, so neither option changes
 * any state.
 */
using UnityEngine;

public class BattleHurtEffectData : ICheatData
{
    public string Name()
    {
        return "Battle Hurt Effect";
    }

    public string[] Items()
    {
        return new[] { "Default", "Close" };
    }

    public void Finish(int index)
    {

    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
