/*
 * Decodes bytes as UTF-8 text and passes null through, such as the null from a failed
 * FileManager.ReadFile.
 */
using System.Text;

namespace Assets.Plugins.Common
{
    /// <summary>
    /// 字符串工具
    /// </summary>
    public static class StringOperator
    {
        public static string ToUtf8String(byte[] bytes)
        {
            return bytes == null ? null : Encoding.UTF8.GetString(bytes);
        }
    }
}
