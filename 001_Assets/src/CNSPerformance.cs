/*
 * Adds a radio-button debug option that starts or stops performance statistics. Starting sets the
 * PerformanceDataAnalysis flags and clears CNSPerformanceInfoManager before sending the start
 * message. Stopping saves and tears down the details before sending the end message.
 */
using UnityEngine;

public class CNSPerformance : ICheatData
{
    public CNSPerformance()
    {

    }

    public string Name() { return "性能统计"; }

    public string[] Items()
    {
        string[] items = { "Off", "On" };
        return items;
    }

    /// <summary>
    /// Index 0 "Off" runs the stop sequence: save, destroy the detail objects, then send the end
    /// message. Index 1 "On" starts the statistics.
    /// </summary>
    public void Finish(int index)
    {
        if (index == 0)
        {
            PerformanceDataAnalysis.SaveData();
            PerformanceDataAnalysis.DestoryDetail();
            PerformanceDataAnalysis.DestoryHatredDetail();
            MessageHelper.SendMessage((int)MessageConst.CS_PERFORMANCE_END_DETAIL, 0);
        }
        else if (index == 1)
        {
            // Only performance analysis is enabled. Render and skill analysis are switched off
            // explicitly, and earlier collected data is cleared before the start message goes out.
            PerformanceDataAnalysis.OpenPerformanceAnalysis = true;
            PerformanceDataAnalysis.OpenRenderAnalysis = false;
            PerformanceDataAnalysis.OpenSkillAnalysis = false;
            PerformanceDataAnalysis.CollectPoint = 2;
            CNSPerformanceInfoManager.ClearAllData();
            MessageHelper.SendMessage((int)MessageConst.CS_PERFORMANCE_START_DETAIL, (int)MessageConst.ANALYSIS_PERFORMANC_RENDER_SKILL);
        }
    }

    public CheatType GetCheatType()
    {
        return CheatType.RadioButton;
    }
}
