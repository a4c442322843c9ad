/*
 * Callback shapes for StartVersionUpdate. The GCloud service ignores the byte returned by the
 * new-version callback and never calls the install-APK or action-message callbacks.
 */
namespace Assets.Plugins.PlatformService.VersionUpdate
{
    public delegate byte OnGetNewVersionInfoDelegate(VersionUpdateInfo newVersionInfo);

    public delegate void OnProgressDelegate(VersionUpdateState stage, ulong totalSize, ulong nowSize, bool isDownloading);

    public delegate void OnErrorDelegate(VersionUpdateState stage, uint errorCode);

    public delegate void OnSuccessDelegate();

    public delegate byte OnNoticeInstallApkDelegate(string url);

    public delegate byte OnActionMsgDelegate(string msg);
}
