/*
 * Adds a radio-button debug option labelled "LoadWrap" that can switch off the static
 * Preloader.PreloadWrap flag.
 */
using UnityEngine;
using Assets.Scripts.Logic.Battle;
using Assets.Scripts.Logic.Boot;
using Assets.Scripts.Framework.AssetService;
using Assets.Scripts.Framework.AssetService.Preloader;
using Assets.Plugins.Common;
using Assets.Scripts.Logic.Pandora;

public class PreloadWrap : ICheatData
{
    public PreloadWrap()
    {

    }

    public string Name() { return "LoadWrap"; }

    public string[] Items()
    {
        string[] items = { "YES","NO"};
        return items;
    }

    public void Finish(int index)
    {
        // Index 1 "NO" clears the flag; "YES" writes nothing, so it never turns the flag back on.
        if (index == 1)
        {
            Preloader.PreloadWrap = false;
        }
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
