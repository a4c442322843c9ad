/*
 * Runs at most one in-battle debug tool and steps it from a per-update schedule. OnScheduleHandle
 * passes Updator ticks to Update, which keeps calling the tool until it reports that it is done.
 * StartSimulationByDataBin replaces any current tool without calling its End. GetCustomObj returns
 * null when no tool is set.
 */
using Assets.Plugins.Common;
using Assets.Scripts.Framework.ScheduleService;

/// <summary>
/// 战斗内调试工具
/// </summary>
public class BattleToolService : Singleton<BattleToolService>, IScheduleHandler
{
    private IBattleTool _iBattleTool;

    public override bool Initialize()
    {
        this.AddUpdate(false);
        return true;
    }

    public override void Uninitialize()
    {

    }

    public void OnScheduleHandle(ScheduleType type, uint id)
    {
        if (type == ScheduleType.Updator)
        {
            Update();
        }
    }

    //秘境跳转Test
    public void StartSimulationByDataBin()
    {
        _iBattleTool = new SimulationDungeonByDataBin();
    }

    private void Update()
    {
        if (null != _iBattleTool)
        {
            // A tool that returns false from Update gets End once and is then cleared.
            if (!_iBattleTool.Update())
            {
                _iBattleTool.End();
                _iBattleTool = null;
            }
        }
    }

    public object GetCustomObj(params object[] param)
    {
        if (null == _iBattleTool)
        {
            return null;
        }

        return _iBattleTool.GetCustomObj(param);
    }
}
