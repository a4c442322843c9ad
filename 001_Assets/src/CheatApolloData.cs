/*
 * A radio-button cheat that chooses an Apollo server. The menu lists the same servers in a
 * different order depending on simulator edition.
 */
using Assets.Plugins.Common;
using Assets.Scripts.Logic.Update;

public class CheatApolloData : ICheatData
{
    public string Name()
    {
        return "Apollo";
    }

    public string[] Items()
    {
        if (LuaInteraction.IsSimulatorEdition())
        {
            return new[] { "Default", "Normal", "Mid", "TestEnvA", "TestEnvB", "TestEnvC" };
        }

        return new[] { "Default", "TestEnvA", "TestEnvB", "TestEnvC", "Mid", "Normal" };
    }

    public void Finish(int index)
    {
        if (index != 0)
        {
            if (LuaInteraction.IsSimulatorEdition())
            {
                // Simulator indexes are shifted by 9, so simulator index 1 becomes 10 and casts to
                // server type 9. A non-simulator index 1 casts to type 0.
                index += 9;
            }

            // On simulator builds, the value stored here is the shifted index.
            CheatService.GetInstance().CheatTDirServerIndex = index;
            UpdateService.GetInstance().ChangeApolloServer((ApolloServerType)(index - 1));
        }
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
