/*
 * Adds a radio-button debug option that can point ApolloService payment settings at the "test"
 * environment.
 */
using UnityEngine;
using Assets.Scripts.Logic.Battle;
using Assets.Scripts.Logic.Boot;
using Assets.Scripts.Framework.AssetService;
using Assets.Scripts.Framework.AssetService.Preloader;
using Assets.Plugins.Common;
using Assets.Scripts.Logic.Pandora;
using Assets.Scripts.Framework;

public class MidasPayEnv : ICheatData
{
    public MidasPayEnv()
    {

    }

    public string Name() { return "MidasPayEnv"; }

    public string[] Items()
    {
        string[] items = { "release", "test" };
        return items;
    }

    public void Finish(int index)
    {
        // "test" sets PayEnv and EnvOverSea to "test" and PayEnableLog to 1. "release" writes
        // nothing, so the existing values remain.
        if (index == 1)
        {
            ApolloService.PayEnv = "test";
            ApolloService.EnvOverSea = "test";
            ApolloService.PayEnableLog = 1;
        }
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
