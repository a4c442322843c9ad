/*
 * Adds a radio-button debug option named "Antialias" that sets Unity's
 * QualitySettings.antiAliasing from the chosen row. Items() supplies the labels and Finish(index)
 * applies the pick, so the label order must stay matched to the index branches in Finish.
 */
using UnityEngine;
using Assets.Scripts.Logic.Battle;
using Assets.Scripts.Logic.Boot;
using Assets.Scripts.Framework.AssetService;
using Assets.Scripts.Framework.AssetService.Preloader;
using Assets.Plugins.Common;
using Assets.Scripts.Logic.Pandora;

public class AntialiasData : ICheatData
{
    public AntialiasData()
    {

    }

    public string Name() { return "Antialias"; }

    public string[] Items()
    {
        // These labels are for display only, because Finish works from the index and not the text.
        string[] items = { "0", "2", "4", "8" };
        return items;
    }

    /// <summary>
    /// Items() shows the sample counts "0", "2", "4", "8"; each index writes its own count, so "0"
    /// turns antialiasing off.
    /// </summary>
    public void Finish(int index)
    {
        // An index outside 0 to 3 matches no branch and leaves the current setting unchanged.
        if (index == 0)
        {
            QualitySettings.antiAliasing = 0;
        }
        else if (index == 1)
        {
            QualitySettings.antiAliasing = 2;
        }
        else if (index == 2)
        {
            QualitySettings.antiAliasing = 4;
        }
        else if (index == 3)
        {
            QualitySettings.antiAliasing = 8;
        }
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
