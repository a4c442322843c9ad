/*
 * Adds a radio-button debug option that can clear PandoraService.ReleaseEnv when "test" is chosen.
 */
using UnityEngine;
using Assets.Scripts.Logic.Battle;
using Assets.Scripts.Logic.Boot;
using Assets.Scripts.Framework.AssetService;
using Assets.Scripts.Framework.AssetService.Preloader;
using Assets.Plugins.Common;
using Assets.Scripts.Logic.Pandora;

public class PandoraEnv:ICheatData
{
    public PandoraEnv()
    {

    }

    public string Name() { return "PandoraEnv"; }

    public string[] Items()
    {
        string[] items = { "release", "test" };
        return items;
    }

    public void Finish(int index)
    {
        // Only "test" writes the flag; "release" leaves ReleaseEnv as it already is rather than
        // setting it true.
        if (index == 1)
        {
            PandoraService.ReleaseEnv = false;
        }
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
