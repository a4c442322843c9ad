/*
 * Update returns false, so BattleToolService calls End and drops it on its first tick.
 */
using Assets.Scripts.Logic;

public class SimulationDungeonByDataBin : IBattleTool
{
    public bool Update()
    {
        return false;
    }

    public void End()
    {
        return;
    }

    public object GetCustomObj(params object[] param)
    {
        return null;

    }
}
