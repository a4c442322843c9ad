/*
 * Holds a real-time reporting flag. AddCrashMessage only writes the message to the debug log.
 */
namespace Assets.Plugins.Common
{
    /// <summary>
    /// 崩溃上报：记录附带在崩溃报告中的信息
    /// </summary>
    public static class ApolloReportor
    {
        /// <summary>
        /// 强制实时上报
        /// </summary>
        public static bool ForceRealtime;

        public static void AddCrashMessage(string message)
        {
            Log.LogD("ApolloReportor - {0}", message);
        }
    }
}
