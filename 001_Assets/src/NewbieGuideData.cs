/*
 * A radio-button cheat that turns newbie guides on only for ON. Default and OFF both turn them
 * off, because any index except 1 sets the flag to false.
 */
using Assets.Scripts.Logic.NewbieGuide;

public class NewbieGuideData : ICheatData
{
    public string Name()
    {
        return "NewbieGuide";
    }

    public string[] Items()
    {
        return new[] { "Default", "ON", "OFF" };
    }

    public void Finish(int index)
    {
        NewbieGuideService.GetInstance().EnableGuide = (index == 1);
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
