/*
 * Repairs local resource configuration after an app package update: when the app version is newer
 * than the recorded resource version, it copies the IFS config, the file list and the resource
 * version file from StreamingAssets into writable locations, then reloads release info and
 * resource configuration. Start chooses between that path and finishing at once. The copy runs in
 * a global coroutine whose handle is kept so that Stop or a failure can cancel it. A copy failure
 * records the message in error, stops the coroutine and shows a confirm-only box that runs
 * RepairTool.Repair, leaving isDone false.
 */
using System.Collections;
using Assets.Plugins.Common;
using Assets.Plugins.Resource;
using Assets.Scripts.Framework.CoroutinesService;
using Assets.Scripts.Framework.UI;
using Assets.Scripts.Framework.UI.MsgBox;
using Assets.Scripts.Logic.Boot;

namespace Assets.Scripts.Logic.Update
{
    // -----------------------------------
    // 这里主要处理完整更新。。。
    // 覆盖资源版本File、filelist.json File、ifs config File。
    // -----------------------------------
    /// <summary>
    /// AppUpdate后（compare、exctact）程序意外退出，导致的内存覆盖、文件表覆盖。这些问题
    /// 出现在Android 4.0.3之后。
    /// </summary>
    public class AfterAppUpdate : FlowBase
    {
        /// <summary>
        /// Supplies the versions compared in IsNewApp and writes the resource version once all
        /// three copies succeed.
        /// </summary>
        private UpdateConfigure _configure;
        /// <summary>
        /// Stored only on the new-app path; CopyoutConfig checks it for null before refreshing the
        /// shown versions.
        /// </summary>
        private IUpdateUI _updateUI;

        /// <summary>
        /// Handle returned by StartGlobalCoroutine; 0 means no coroutine is tracked, which Stop and
        /// Failed both test before stopping it.
        /// </summary>
        private uint _coroutine;
        private int _databincount;

        public AfterAppUpdate(UpdateConfigure configure)
        {
            _configure = configure;                        
        }

        public override void Start(ILaunchUI launchUI, IUpdateUI updateUI)
        {
            // Only the new-app branch stores the UI and starts work; otherwise the step reports
            // done at once so the flow moves on.
            if (IsNewApp())
            {
                Log.LogD("AfterAppUpdate - New app, do config file initialize.");
                _updateUI = updateUI;
                _coroutine = MonoSingleton<CoroutinesService>.GetInstance().
                    StartGlobalCoroutine(Do());
                Singleton<ResourcesVerifyService>.GetInstance().AfterUpdate("ResourcesVerifyAfterUpdate");
                return;
            }
            else
            {
                Log.LogD("AfterAppUpdate - Not new app, go to next step.");
                isDone = true;
            }
        }

        public override void Stop()
        {
            if (_coroutine > 0)
            {
                MonoSingleton<CoroutinesService>.GetInstance().StopGlobalCoroutine(_coroutine);
                _coroutine = 0;
            }
        }

        private bool IsNewApp()
        {
            // The app version goes through ZeroFirstVersionNum before conversion so it can be
            // compared as a number; only a strictly greater app number starts the copy, and equal
            // or smaller values skip it.
            var zerofirst = VersionInfo.ZeroFirstVersionNum(_configure.AppVersion, "AfterAppUpdate:IsNewApp");            
            return VersionInfo.GetVersionNumber(zerofirst) >
                VersionInfo.GetVersionNumber(_configure.ResVersion);            
        }

        /// <summary>
        /// The body has no yield other than yield break, so all of it runs in the coroutine's first
        /// step.
        /// </summary>
        private IEnumerator Do()
        {
            // Clears a message left by an earlier run, because the check below treats any
            // non-empty error as failure.
            error = string.Empty;
            // Copyout config
            if (CopyoutConfig())
            {                                
                // Reached only after CopyoutConfig returned true.
                VersionInfo.LoadReleaseInfo();
                MonoSingleton<ResourceService>.GetInstance().LoadConfigure();
                // isDone is set only if error is still empty here; otherwise the coroutine ends
                // with the step not done.
                if (string.IsNullOrEmpty(error))
                {
                    isDone = true;
                    yield break;
                }
            }
        }

        private bool CopyoutConfig()
        {
            Log.LogD("AfterAppUpdate - CopyoutConfig()");
            var cachepath = FileManager.GetCachePath();
            
            // Each file is read from StreamingAssets and then written out; the first failing read
            // or write calls Failed and returns false, so the later files are not written.
            var configpath = FileManager.CombinePath("IfsConfig", "sskgame.ifs.res");
            var configdata = FileManager.ReadFileInStreamingAssets(configpath);
            if (configdata != null)
            {
                var ifsbase = FileManager.CombinePath(FileManager.GetIFSExtractPath(), "PkgBase");
                if (!FileManager.WriteFile(FileManager.CombinePath(ifsbase, "sskgame.ifs.res"), configdata, true))
                {
                    Failed("AfterAppUpdate - CopyoutConfig(): Write sskgame.ifs.res file failed.");
                    return false;
                }
            }
            else
            {
                Failed("AfterAppUpdate - CopyoutConfig(): Read sskgame.ifs.res file failed.");
                return false;
            }

            configpath = FileManager.CombinePath("IfsConfig", "filelist.json");
            configdata = FileManager.ReadFileInStreamingAssets(configpath);
            if (configdata != null)
            {
                var ifsbase = FileManager.CombinePath(FileManager.GetIFSExtractPath(), "PkgBase");
                if (!FileManager.WriteFile(FileManager.CombinePath(ifsbase, "filelist.json"), configdata, true))
                {
                    Failed("AfterAppUpdate - CopyoutConfig(): Write filelist.json file failed.");
                    return false;
                }
            }
            else
            {
                Failed("AfterAppUpdate - CopyoutConfig(): Read filelist.json file failed.");
                return false;
            }

            // Unlike the first two targets, this one is built from the cache path and
            // IFSExtractFolder rather than from GetIFSExtractPath().
            configpath = FileManager.CombinePath("PkgBase", "Config/ResourceVersion.txt");
            configdata = FileManager.ReadFileInStreamingAssets(configpath);
            if (configdata != null)
            {
                if (!FileManager.WriteFile(FileManager.CombinePaths(cachepath,
                    FileManager.IFSExtractFolder, 
                    "PkgBase/Config/ResourceVersion.txt"),
                    configdata, true))
                {
                    Failed("AfterAppUpdate - CopyoutConfig(): Write ResourceVersion.txt file failed.");
                    return false;
                }
            }
            else
            {
                Failed("AfterAppUpdate - CopyoutConfig(): Read ResourceVersion.txt file failed.");
                return false;
            }

            // Runs only after all three writes succeeded.
            _configure.WriteResourceVersion();
            if (_updateUI != null)
                _updateUI.UpdateVersion(_configure.GetFullAppVersion(), _configure.ResVersion);

            return true;
        }

        private void Failed(string message)
        {            
            // Stores the message in the inherited error field that Do tests.
            error = message;
            Log.LogE(error);            
            // Failed is reached from inside the coroutine through CopyoutConfig; zeroing the
            // handle keeps a later Stop from stopping it again.
            if (_coroutine > 0)
            {
                MonoSingleton<CoroutinesService>.GetInstance().StopGlobalCoroutine(_coroutine);
                _coroutine = 0;
            }
            // The box offers only a confirm button, whose callback is OnRepaire.
            Singleton<UICommonService>.GetInstance().ShowMsgBox(Localize.GetString("Prompt"),
                Localize.GetString("DiskAccessDenied"), UIMsgBoxStyle.JustConfirm, OnRepaire);
        }

        private bool OnRepaire(uint msgBoxId, UIMsgBoxClickIndex clickIndex, object usrData)
        {
            RepairTool.Repair();
            return true;
        }
    }
}
