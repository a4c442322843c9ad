/*
 * Static analysis switches, a collection point counter and two detail string lists. SaveData only
 * logs how many entries each list holds, and each of the two clear methods empties one list.
 */
using System.Collections.Generic;
using Assets.Plugins.Common;

/// <summary>
/// 战斗性能统计：开关、采样点与明细
/// </summary>
public static class PerformanceDataAnalysis
{
    public static bool OpenPerformanceAnalysis;
    public static bool OpenRenderAnalysis;
    public static bool OpenSkillAnalysis;
    public static int CollectPoint;

    public static readonly List<string> Detail = new List<string>();
    public static readonly List<string> HatredDetail = new List<string>();

    public static void SaveData()
    {
        Log.LogD("PerformanceDataAnalysis - {0} details, {1} hatred details", Detail.Count, HatredDetail.Count);
    }

    public static void DestoryDetail()
    {
        Detail.Clear();
    }

    public static void DestoryHatredDetail()
    {
        HatredDetail.Clear();
    }
}
