/*
 * Shares one static StringBuilder, emptied on every read of Formatter, so that callers can reuse
 * it.
 */
using System.Text;

namespace Assets.Plugins.Common
{
    /// <summary>
    /// 共享的 StringBuilder
    /// </summary>
    public static class StringBuilderOperator
    {
        private static readonly StringBuilder _formatter = new StringBuilder();

        /// <summary>
        /// 清空后返回共享的 StringBuilder
        /// </summary>
        public static StringBuilder Formatter
        {
            get
            {
                // Every read empties the shared builder, so a caller must finish with its text
                // before anything it calls reads Formatter.
                _formatter.Length = 0;
                return _formatter;
            }
        }
    }
}
