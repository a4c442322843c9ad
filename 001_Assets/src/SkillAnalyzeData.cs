using UnityEngine;
using Assets.Scripts.Logic.Battle;
using Assets.Scripts.Logic.Boot;
using Assets.Scripts.Framework.AssetService;
using Assets.Scripts.Framework.AssetService.Preloader;
using Assets.Plugins.Common;

public class SkillAnalyzeData :ICheatData
{
    public SkillAnalyzeData()
    {

    }

    public string Name() { return "Skill Analyze"; }

    public string[] Items()
    {
        string[] items = { "No", "Open" };
        return items;
    }

    /// <summary>
    /// Index is ignored, so "No" also enables skill analysis and disables the low energy policy.
    /// </summary>
    public void Finish(int index)
    {
        Boot.EnableSkillAnalyze = true;
        Boot.EnableLowEnergyPolicy = false;
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
