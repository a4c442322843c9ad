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

    /// <summary>
    /// Index is ignored, so "Disable" also sets ModelDiffuseShader to true.
    /// </summary>
    public void Finish(int index)
    {
        AssetService.ModelDiffuseShader = true;
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
