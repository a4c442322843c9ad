/*
 * Runs the first-package extraction as a version update. StartVersionUpdate stores the callbacks
 * and starts a FirstExtractJob that extracts StreamingAssets/first into IFSExtract/PkgBase. The
 * host then calls TickVersionUpdate every frame so the job is polled. The job reports back through
 * the IFirstExtractObserver methods, which forward to the stored callbacks. Error, success and
 * cancel all clear _job, so later ticks do nothing.
 */
using System.IO;
using Assets.Plugins.Common;
using Assets.Plugins.PlatformService.VersionUpdate;
using GCloud;
using UnityEngine;

namespace Assets.Plugins.PlatformService.VersionUpdateSubService
{
    /// <summary>
    /// GCloud 版本更新子服务：首包解压把 StreamingAssets/first 解压到 IFS 解压目录的 PkgBase
    /// </summary>
    public class GCloudVersionUpdateSubService : IVersionUpdateSubService, IFirstExtractObserver
    {
        private FirstExtractJob _job;
        private OnProgressDelegate _onProgress;
        private OnErrorDelegate _onError;
        private OnSuccessDelegate _onSuccess;

        public bool StartVersionUpdate(StartVersionUpdateParam param, OnGetNewVersionInfoDelegate onGetNewVersionInfo,
            OnProgressDelegate onProgress, OnErrorDelegate onError, OnSuccessDelegate onSuccess,
            OnNoticeInstallApkDelegate onNoticeInstallApk, OnActionMsgDelegate onActionMsg)
        {
            // Returns false without changing any stored callback or job unless firstExtract is
            // set.
            if (param == null || param.gcloudUpdateInfo == null || !param.gcloudUpdateInfo.firstExtract)
            {
                return false;
            }
            _onProgress = onProgress;
            _onError = onError;
            _onSuccess = onSuccess;
            // The new-version callback runs once, before the job exists, with all flags false.
            onGetNewVersionInfo(new VersionUpdateInfo());
            // this is passed as the observer, so the job's results arrive in the OnExtract methods
            // below.
            _job = new FirstExtractJob(Path.Combine(Application.streamingAssetsPath, "first"),
                FileManager.CombinePath(FileManager.GetIFSExtractPath(), "PkgBase"), this);
            _job.Start();
            return true;
        }

        public void CancelVersionUpdate(VersionUpdateCancelType cancelType)
        {
            if (_job != null)
            {
                // The job is asked to cancel and the reference is dropped; neither the error nor
                // the success callback is invoked here.
                _job.Cancel();
                _job = null;
            }
        }

        public void TickVersionUpdate()
        {
            if (_job != null)
            {
                _job.Poll();
            }
        }

        public void OnExtractProgress(ulong totalSize, ulong nowSize)
        {
            // Progress is always reported as stage FindNewVersion with isDownloading false. For
            // example, 30 of 120 units done gives a fraction of 0.25.
            _onProgress(VersionUpdateState.FindNewVersion, totalSize, nowSize, false);
        }

        public void OnExtractError(uint errorCode)
        {
            // _job is cleared before the callback, so an update the callback starts again is not
            // wiped out by this assignment.
            _job = null;
            _onError(VersionUpdateState.FindNewVersion, errorCode);
        }

        public void OnExtractSuccess()
        {
            // Cleared before the callback for the same reason as on error.
            _job = null;
            _onSuccess();
        }
    }
}
