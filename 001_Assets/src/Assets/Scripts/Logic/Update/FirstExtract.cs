/*
 * Runs the one-time extraction of the first resource package through the platform version update
 * sub-service, but only when the app version is newer than the resource version. Start fills a
 * parameter block from the current environment's server info and the configured versions, then
 * hands five callbacks to StartVersionUpdate; Tick keeps the service running and Stop cancels it.
 * Progress updates the UI bar, success deletes leftover package files and marks the step done, and
 * errors show a message box that either quits or restarts the step. If the service is missing or
 * refuses to start, the step ends at once with an error text.
 */
namespace Assets.Scripts.Logic.Update
{
    using Assets.Plugins.Common;
    using Assets.Plugins.PlatformService;
    using Assets.Plugins.PlatformService.VersionUpdate;
    using Assets.Plugins.PlatformService.VersionUpdateSubService;
    using Assets.Scripts.Framework.UI;
    using Assets.Scripts.Framework.UI.MsgBox;
    using Assets.Scripts.Logic.Boot;

    public class FirstExtract : FlowBase
    {
        private UpdateConfigure _configure;
        private IUpdateUI _updateUI;

        public FirstExtract(UpdateConfigure configure)
        {
            this._configure = configure;
        }

        public override void Start(ILaunchUI launchUI, IUpdateUI updateUI)
        {
            if (this.IsNewApp())
            {
                // Stored before the update starts because OnProgress and OnSuccess use it later,
                // and OnRetry hands it back to Start.
                this._updateUI = updateUI;
                this._updateUI.ShowMessage(Localize.GetString("UpdateExtractFirstPackage"), true, false);
                this._updateUI.ShowMessage(Localize.GetString("InitGameTips"), false, true);
                bool started = false;
                // A missing sub-service leaves started false, which ends the step with an error
                // below.
                IVersionUpdateSubService subService = Singleton<PlatformService>.GetInstance().GetSubService(PlatformSubServiceType.VersionUpdate) as IVersionUpdateSubService;
                if (subService != null)
                {
                    StartVersionUpdateParam param = new StartVersionUpdateParam();
                    param.gcloudUpdateInfo = GCloudUpdateInfo.CreateGCloudUpdateInfo();
                    param.gcloudUpdateInfo.updateType = VersionUpdateType.FirstExtract;
                    UpdateConfigure.GcloudSvrInfo curEnvGcloudSvrInfo = this._configure.GetCurEnvGcloudSvrInfo();
                    param.gcloudUpdateInfo.gameUpdateUrl = curEnvGcloudSvrInfo.Addr;
                    param.gcloudUpdateInfo.updateChannelId = curEnvGcloudSvrInfo.ID;
                    param.gcloudUpdateInfo.firstExtract = true;
                    param.gcloudUpdateInfo.userDateString = string.Empty;
                    param.gcloudUpdateInfo.sourceVersion = this._configure.ResVersion;
                    param.gcloudUpdateInfo.programVersion = this._configure.AppVersion;
                    // A false return from StartVersionUpdate is handled the same way as a missing
                    // service.
                    if (subService.StartVersionUpdate(param, new OnGetNewVersionInfoDelegate(this.OnGetNewVersionInfo), new OnProgressDelegate(this.OnProgress), new OnErrorDelegate(this.OnError), new OnSuccessDelegate(this.OnSuccess), null, new OnActionMsgDelegate(this.OnActionMsg)))
                    {
                        started = true;
                    }
                }

                if (!started)
                {
                    // The result text for code 0 and the first-extract resource version fill the
                    // message; isDone is set so the flow moves on with a non-empty error.
                    base.error = Localize.GetString("UpdateExtractFirstPackageFailed", new object[] { VersionUpdateFunction.GetErrorResult(0), VersionInfo.FirstExtractResourceVersion });
                    base.isDone = true;
                }
            }
            else
            {
                Log.LogD("FirstExtract - Start(): Not new app, go to next step.");
                // When the app is not new, the step finishes with an empty error and nothing is
                // extracted.
                base.error = string.Empty;
                base.isDone = true;
            }
        }

        public override void Stop()
        {
            IVersionUpdateSubService subService = Singleton<PlatformService>.GetInstance().GetSubService(PlatformSubServiceType.VersionUpdate) as IVersionUpdateSubService;
            if (subService != null)
            {
                subService.CancelVersionUpdate(VersionUpdateCancelType.CancelAll);
            }
        }

        public override void Tick()
        {
            IVersionUpdateSubService subService = Singleton<PlatformService>.GetInstance().GetSubService(PlatformSubServiceType.VersionUpdate) as IVersionUpdateSubService;
            if (subService != null)
            {
                // Drives the sub-service forward on each Tick of this step.
                subService.TickVersionUpdate();
            }
        }

        public byte OnGetNewVersionInfo(VersionUpdateInfo newVersionInfo)
        {
            Log.LogD("FirstExtract - OnGetNewVersionInfo(): isUpdating:{0}, isAppDiffUpdating:{1}, isForcedUpdating:{2}", new object[] { newVersionInfo.isAppUpdating, newVersionInfo.isAppDiffUpdating, newVersionInfo.isForcedUpdating });
            // Returns 1 whatever the reported info holds.
            return 1;
        }

        public void OnProgress(VersionUpdateState stage, ulong totalSize, ulong nowSize, bool isDownloading)
        {
            Log.LogD("FirstExtract - OnProgress(): Stage:{0}, size:{1}, total:{2}", new object[] { stage, nowSize, totalSize });
            // Only the FindNewVersion stage moves the bar, and a zero total is skipped to avoid
            // dividing by zero; 50 of 200 bytes sets 0.25.
            if ((stage == VersionUpdateState.FindNewVersion) && (totalSize > 0L))
            {
                this._updateUI.SetProgress(((float) nowSize) / ((float) totalSize));
            }
        }

        public void OnError(VersionUpdateState curVersionStage, uint errorCode)
        {
            // The message template receives the error result text and then the raw code.
            string message = string.Format(Localize.GetString("UpdateExtractFirstPackageError"), VersionUpdateFunction.GetErrorResult(errorCode), errorCode);
            Log.LogE("FirstExtract - OnError(): stage:{0}, error:{1}", new object[] { curVersionStage, message });
            IIPSMobileErrorCodeCheck.ErrorCodeInfo info = VersionUpdateFunction.CheckIIPSErrorCode((int)errorCode);
            // A device without space offers only quitting; every other type restarts this step
            // when confirmed.
            if (info.m_nErrorType == IIPSMobileErrorCodeCheck.error_type_device_hasno_space)
            {
                Singleton<UICommonService>.GetInstance().ShowMsgBox(Localize.GetString("Prompt"), message, UIMsgBoxStyle.JustConfirm, new UIMsgBoxDelegate(this.OnQuitApp), null, null, null, false);
            }
            else
            {
                Singleton<UICommonService>.GetInstance().ShowMsgBox(Localize.GetString("Prompt"), message, UIMsgBoxStyle.JustConfirm, new UIMsgBoxDelegate(this.OnRetry), null, null, null, false);
            }
        }

        public void OnSuccess()
        {
            Log.LogD("FirstExtract - OnSuccess()");
            // Leftover package files are deleted before the bar is filled and the step is marked
            // done.
            this.Cleanup();
            this._updateUI.SetProgress(1f);
            base.error = string.Empty;
            base.isDone = true;
        }

        public byte OnActionMsg(string msg)
        {
            IVersionUpdateSubService subService = Singleton<PlatformService>.GetInstance().GetSubService(PlatformSubServiceType.VersionUpdate) as IVersionUpdateSubService;
            if (subService != null)
            {
                // Only the UpdateApp part is cancelled; the step is then completed through
                // OnSuccess, and the message is logged after that.
                subService.CancelVersionUpdate(VersionUpdateCancelType.UpdateApp);
            }

            this.OnSuccess();
            if (!string.IsNullOrEmpty(msg))
            {
                Log.LogD("FirstExtract - OnActionMsg():{0}", new object[] { msg });
            }

            // Returns 1 in every case.
            return 1;
        }

        private bool IsNewApp()
        {
            // The app version goes through ZeroFirstVersionNum, and then both strings become
            // numbers; the step runs only when the app number is strictly greater, so equal
            // versions skip it.
            string zeroFirst = VersionInfo.ZeroFirstVersionNum(this._configure.AppVersion, "FirstExtract:IsNewApp");
            return (VersionInfo.GetVersionNumber(zeroFirst) > VersionInfo.GetVersionNumber(this._configure.ResVersion));
        }

        private void Cleanup()
        {
            Log.LogD("FirstExtract - Cleanup()");
            // Removes three package files from PkgBase under the extract path.
            string path = FileManager.CombinePath(FileManager.GetIFSExtractPath(), "PkgBase");
            FileManager.DeleteFile(FileManager.CombinePath(path, "first.ifs.res"));
            FileManager.DeleteFile(FileManager.CombinePath(path, "apollo_reslist.flist"));
            FileManager.DeleteFile(FileManager.CombinePath(path, "filelist.json"));
        }

        private bool OnQuitApp(uint msgBoxId, UIMsgBoxClickIndex clickIndex, object usrData)
        {
            // Quits whichever button was pressed.
            BootBridge.ApplicationQuit();
            return true;
        }

        private bool OnRetry(uint msgBoxId, UIMsgBoxClickIndex clickIndex, object usrData)
        {
            // Calls Start again with a null launch UI, which this Start does not read, and the
            // saved update UI, so IsNewApp is checked again and the whole update is issued anew.
            this.Start(null, this._updateUI);
            return true;
        }
    }
}
