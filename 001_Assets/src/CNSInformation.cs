using UnityEngine;

public class CNSInformation : ICheatData
{
    public CNSInformation()
    {

    }

    public string Name() { return "屏幕信息"; }

    public string[] Items()
    {
        string[] items = { "On", "Off" };
        return items;
    }

    /// <summary>
    /// Index 0 "On" keeps the screen awake; index 1 "Off" gives sleep back to the system setting.
    /// </summary>
    public void Finish(int index)
    {
        if (index == 0)
        {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }
        else if (index == 1)
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
