/*
 * Interface for the update screen: a version pair, a message with reset and placement flags, and a
 * progress value.
 */
namespace Assets.Scripts.Logic.Update
{
    /// <summary>
    /// 更新界面：更新步骤显示版本、消息与进度
    /// </summary>
    public interface IUpdateUI
    {
        void UpdateVersion(string appVersion, string resVersion);

        void ShowMessage(string message, bool resetProgress, bool rightBottom);

        void SetProgress(float progress);
    }
}
