// Stand-in for Unity's UnityEngine.Debug: the log goes to standard output.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>Every logged line also goes here (the host and tests read the log from it).</summary>
        public static event Action<LogType, string> logMessageReceived;

        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }

        private static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.Out.WriteLine(type == LogType.Log ? text : type + ": " + text);
            if (logMessageReceived != null)
            {
                logMessageReceived(type, text);
            }
        }
    }

    public enum LogType
    {
        Error = 0,
        Warning = 2,
        Log = 3,
    }
}
