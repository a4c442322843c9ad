/*
 * Adds a radio-button debug option that sets AssetService.ModelDiffuseShader from the chosen row.
 */
using UnityEngine;
using Assets.Scripts.Logic.Battle;
using Assets.Scripts.Logic.Boot;
using Assets.Scripts.Framework.AssetService;
using Assets.Scripts.Framework.AssetService.Preloader;
using Assets.Plugins.Common;

public class ShaderData : ICheatData
{
    public ShaderData()
    {

    }

    public string Name() { return "Model diffuse shader"; }

    public string[] Items()
    {
        string[] items = { "Disable", "Enable" };
        return items;
    }

    public void Finish(int index)
    {
        // Both rows write the flag: "Enable" sets it true, while "Disable" or any other index sets
        // it false.
        AssetService.ModelDiffuseShader = (index == 1);
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
