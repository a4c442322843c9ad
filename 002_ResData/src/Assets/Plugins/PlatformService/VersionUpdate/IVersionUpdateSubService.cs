/*
 * Contract for running a version update. StartVersionUpdate takes the progress, error and success
 * callbacks and returns whether the update began. TickVersionUpdate moves the work forward, and
 * CancelVersionUpdate stops it.
 */
namespace Assets.Plugins.PlatformService.VersionUpdate
{
    /// <summary>
    /// 版本更新子服务：启动后须每帧 Tick
    /// </summary>
    public interface IVersionUpdateSubService
    {
        bool StartVersionUpdate(StartVersionUpdateParam param, OnGetNewVersionInfoDelegate onGetNewVersionInfo,
            OnProgressDelegate onProgress, OnErrorDelegate onError, OnSuccessDelegate onSuccess,
            OnNoticeInstallApkDelegate onNoticeInstallApk, OnActionMsgDelegate onActionMsg);

        void CancelVersionUpdate(VersionUpdateCancelType cancelType);

        void TickVersionUpdate();
    }
}
