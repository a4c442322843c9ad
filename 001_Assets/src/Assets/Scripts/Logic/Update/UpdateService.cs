/*
 * Runs the startup update as a queue of flow steps. StartUpdate builds the update screen and the
 * step list, registers for per-frame scheduling and starts the first step. Each scheduled tick
 * advances the current step and shows any new error once. When a step reports done, the tick stops
 * it and starts the next one. When the queue is empty, Finish unregisters, reports the result to
 * auto-testing, disposes the screen and fetches the module service singleton.
 */
using System.Collections.Generic;
using Assets.Plugins.Common;
using Assets.Scripts.Framework.ScheduleService;

namespace Assets.Scripts.Logic.Update
{
    /// <summary>
    /// 更新流程：打开更新界面，逐个执行更新步骤（Start 后每帧 Tick 直到 isDone），出错时显示错误
    /// </summary>
    public class UpdateService : Singleton<UpdateService>, IScheduleHandler
    {
        private UpdateConfigure _configure;
        private UIUpdatePrefabClass _updateUI;
        private readonly List<FlowBase> _flows = new List<FlowBase>();
        private FlowBase _current;
        private string _shownError;

        /// <summary>
        /// 当前使用的更新配置
        /// </summary>
        public UpdateConfigure Configure
        {
            // Builds the configuration on first access from the app version, the package base
            // version and the extract path. Later reads return the same instance.
            get
            {
                if (_configure == null)
                {
                    _configure = new UpdateConfigure();
                    _configure.AppVersion = VersionInfo.GetAppVersion();
                    VersionInfo.ReadPkgVersion();
                    _configure.ResVersion = VersionInfo.PkgBaseVersion;
                    _configure.ResourcePath = FileManager.GetIFSExtractPath();
                }
                return _configure;
            }
        }

        public void StartUpdate()
        {
            UpdateAutoTesting.StartCheat();
            UpdateConfigure configure = Configure;
            _updateUI = new UIUpdatePrefabClass();
            _updateUI.Create(null);
            _updateUI.UpdateVersion(configure.GetFullAppVersion(), configure.ResVersion);
            // When the auto-testing skip is set, only InitGame runs. Otherwise the three check
            // steps run first, in the order added here.
            if (!UpdateAutoTesting.IsSkip())
            {
                _flows.Add(new FirstExtract(configure));
                _flows.Add(new AfterAppUpdate(configure));
                _flows.Add(new DllCheck());
            }
            _flows.Add(new InitGame(configure));
            // Registration happens before Next, so the first step is already started when the
            // scheduled ticks begin.
            this.AddUpdate(false);
            Next();
        }

        public void ChangeApolloServer(ApolloServerType serverType)
        {
            Log.LogD("UpdateService - ChangeApolloServer(): {0}", serverType);
            // Changes the server choice on the shared configuration, creating the configuration
            // first if it does not exist yet.
            Configure.ApolloType = serverType;
        }

        public void OnScheduleHandle(ScheduleType type, uint id)
        {
            if (_current == null)
            {
                return;
            }
            // A step that is already done is not ticked again, but the error and done checks still
            // run in the same call.
            if (!_current.isDone)
            {
                _current.Tick();
            }
            // The comparison with _shownError shows each distinct error string once. Next resets
            // it, so a new step can show the same text again.
            if (!string.IsNullOrEmpty(_current.error) && _current.error != _shownError)
            {
                _shownError = _current.error;
                _updateUI.ShowMessage(_current.error, false, false);
            }
            // Checked after Tick, so a step that finishes during this tick is stopped and replaced
            // in the same frame.
            if (_current.isDone)
            {
                _current.Stop();
                Next();
            }
        }

        private void Next()
        {
            if (_flows.Count == 0)
            {
                Finish();
                return;
            }
            // Steps are taken from the front, so they run in the order StartUpdate added them.
            _current = _flows[0];
            _flows.RemoveAt(0);
            _shownError = null;
            Log.LogD("UpdateService - step {0}", _current.GetType().Name);
            _current.Start(null, _updateUI);
        }

        private void Finish()
        {
            _current = null;
            // Stops further scheduled calls. _current is already null, so any tick that still
            // arrives returns at once.
            this.RemoveAllSchedule();
            // _configure is set by this point, because StartUpdate read Configure before any step
            // ran.
            UpdateAutoTesting.Finished(_configure.isResourceUpdated, _configure.GetFullAppVersion(), _configure.ResVersion);
            _updateUI.Dispose();
            _updateUI = null;
            Log.LogD("UpdateService - update flow finished.");
            Singleton<ModuleService.ModuleService>.GetInstance();
        }
    }
}
