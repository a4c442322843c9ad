/*
 * A radio-button cheat with two options: choosing the second turns on real-time reporting, and
 * choosing the first changes nothing.
 */
using Assets.Plugins.Common;

public class ApolloReportData : ICheatData
{
    public string Name()
    {
        return "Apollo Report";
    }

    public string[] Items()
    {
        return new[] { "Default", "Real Time" };
    }

    public void Finish(int index)
    {
        if (index == 1)
        {
            ApolloReportor.ForceRealtime = true;
        }
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
