/*
 * Adds a radio-button debug option that can turn on Boot.ForceResize720 and then reapply settings
 * through the SystemSetting singleton.
 */
using UnityEngine;
using Assets.Scripts.Logic.Battle;
using Assets.Scripts.Logic.Boot;
using Assets.Scripts.Framework.AssetService;
using Assets.Scripts.Framework.AssetService.Preloader;
using Assets.Plugins.Common;
using Assets.Scripts.Logic.Pandora;

public class ForceResize : ICheatData
{
    public ForceResize()
    {

    }

    public string Name() { return "Force Resize Screen"; }

    public string[] Items()
    {
        string[] items = { "Default", "Open" };
        return items;
    }

    public void Finish(int index)
    {
        if (index == 1)
		{
			Boot.ForceResize720 = true;
            // The flag is already true when ResetByLevelChange runs. Choosing "Default" does
            // nothing at all.
            SimpleSingleton<SystemSetting>.GetInstance().ResetByLevelChange();
        }
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
