/*
 * Process-wide static list of performance info strings, which ClearAllData empties.
 */
using System.Collections.Generic;

/// <summary>
/// CNS 性能信息
/// </summary>
public static class CNSPerformanceInfoManager
{
    public static readonly List<string> Infos = new List<string>();

    public static void ClearAllData()
    {
        Infos.Clear();
    }
}
