/*
 * A four-option radio-button battle tool cheat. Only option 2 does anything: it turns off repeated
 * cutscenes, then starts a simulation from data.
 */
using Assets.Plugins.Common;

public class BattleToolData : ICheatData
{
    public string Name()
    {
        return "Battle Tool";
    }

    public string[] Items()
    {
        return new[] { "None", "Auto Fight All Character", 
            "Simulation Dungeon", "Simulation CutSceneDungeon" };
    }

    public void Finish(int index)
    {
        if (index == 2)
        {
            // The cutscene flag is cleared before the simulation starts, so the run begins with it
            // off.
            Assets.Scripts.Logic.Boot.Boot.OpenRepeatCutScene = false;
            BattleToolService.GetInstance().StartSimulationByDataBin();
        }
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
