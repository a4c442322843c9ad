/*
 * Sends messages to Unity's Debug.Log, LogWarning or LogError only when the global LogLevel lets
 * that level through, and formats them only when arguments are given.
 */
using UnityEngine;

namespace Assets.Plugins.Common
{
    /// <summary>
    /// 日志：按等级过滤后输出到引擎日志
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// Levels compare by number: a call prints when LogLevel is at or below its own level. So
        /// Warning (1) prints warnings and errors, None (3) prints nothing, and Default (-1) prints
        /// everything.
        /// </summary>
        public enum Type
        {
            Default = -1,
            Info = 0,
            Warning = 1,
            Error = 2,
            None = 3,
        }

        /// <summary>
        /// 最低输出等级，Default 全部输出
        /// </summary>
        public static Type LogLevel = Type.Default;

        public static void LogD(string format, params object[] args)
        {
            if (LogLevel <= Type.Info)
            {
                Debug.Log(Format(format, args));
            }
        }

        public static void LogW(string format, params object[] args)
        {
            if (LogLevel <= Type.Warning)
            {
                Debug.LogWarning(Format(format, args));
            }
        }

        public static void LogE(string format, params object[] args)
        {
            if (LogLevel <= Type.Error)
            {
                Debug.LogError(Format(format, args));
            }
        }

        private static string Format(string format, object[] args)
        {
            // With no args the format string is printed as it is, so a message containing braces
            // never reaches string.Format and cannot throw.
            return args == null || args.Length == 0 ? format : string.Format(format, args);
        }
    }
}
