namespace Assets.Plugins.Common.CNS.Information
{
    /// <summary>
    /// CNS 调试面板的打印信息
    /// </summary>
    public static class CNSPrintInfoHelper
    {
        /// <summary>
        /// 面板上“打印”按钮的响应者
        /// </summary>
        public interface IPrintInfo
        {
            void OnPrintClick();
        }
    }
}
