using UnityEngine;
using Assets.Scripts.Logic.Battle;
using Assets.Scripts.Logic.Boot;
using Assets.Scripts.Framework.AssetService;
using Assets.Scripts.Framework.AssetService.Preloader;
using Assets.Plugins.Common;
using Assets.Scripts.Logic.Pandora;

public class SceneAnalyzeData :ICheatData
{
    public SceneAnalyzeData()
    {

    }

    public string Name() { return "Scene Analyze"; }

    public string[] Items()
    {
        string[] items = {"No", "Open"};
        return items;
    }

    /// <summary>
    /// "Open" turns the analysis on and the low energy policy off; "No" turns the analysis off.
    /// </summary>
    public void Finish(int index)
    {
        Boot.EnableSceneAnalyze = (index == 1);
        if (index == 1)
        {
            Boot.EnableLowEnergyPolicy = false;
        }
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
