/*
 * Turns update error codes into log text, using IIPSMobileErrorCodeCheck to split each code into a
 * type and an error number.
 */
namespace Assets.Plugins.PlatformService.VersionUpdate
{
    /// <summary>
    /// 更新错误码解析
    /// </summary>
    public static class VersionUpdateFunction
    {
        public static IIPSMobileErrorCodeCheck.ErrorCodeInfo CheckIIPSErrorCode(int errorCode)
        {
            return IIPSMobileErrorCodeCheck.CheckIIPSErrorCode(errorCode);
        }

        /// <summary>
        /// 错误类型与错误号的文字，0 表示更新服务未能启动
        /// </summary>
        public static string GetErrorResult(uint errorCode)
        {
            if (errorCode == 0)
            {
                return "service unavailable";
            }
            // The cast to int is unchecked by default, so codes above int.MaxValue reach the check
            // as negative numbers.
            IIPSMobileErrorCodeCheck.ErrorCodeInfo info = CheckIIPSErrorCode((int)errorCode);
            // Prints the type and error number that the check returns, not the raw code.
            return string.Format("type {0}, error {1}", info.m_nErrorType, info.m_nErrorCode);
        }
    }
}
