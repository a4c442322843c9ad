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
    /// Index 0 "On" has no branch and index 2 lies past the two items, so the SystemSetting branch
    /// runs only if some caller passes 2. Index 1 "Off" sets NeverSleep.
    /// </summary>
    public void Finish(int index)
    {
        if (index == 1)
        {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }
        else if (index == 2)
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
