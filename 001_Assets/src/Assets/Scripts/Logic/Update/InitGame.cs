/*
 * Runs a global coroutine that reloads settings after a resource update, preloads the base bundle
 * and then preloads assets, moving one progress bar from 0 to 1 across these stages. When
 * resources were updated, caches are cleared and configuration and localization reload up to 0.05;
 * the bundle fills the bar up to 0.4 and the asset preload fills the rest. A successful asset
 * preload loads scene materials and sets isDone, while Tick cycles localized tips every two
 * seconds and Stop halts the coroutine.
 */
namespace Assets.Scripts.Logic.Update
{
    using Assets.Plugins.Common;
    using Assets.Plugins.Resource;
    using Assets.Scripts.Framework.AssetService;
    using Assets.Scripts.Framework.CoroutinesService;
    using Assets.Scripts.Framework.UI;
    using Assets.Scripts.Logic.Boot;
    using System.Collections;
    using System.Diagnostics;
    using UnityEngine;

    public class InitGame : FlowBase
    {
        private const float TIME_INTERVAL = 2f;
        /// <summary>
        /// Handle of the running coroutine, where 0 means none; Stop checks it before stopping.
        /// </summary>
        private uint _coroutine;
        private UpdateConfigure _configure;
        private IUpdateUI _updateUI;
        private float _lastNewTipTime;
        private int _currentTip;

        public InitGame(UpdateConfigure configure)
        {
            this._configure = configure;
        }

        [DebuggerHidden]
        private IEnumerator Init()
        {
            float radix = 0f;
            if (this._updateUI != null)
            {
                this._updateUI.ShowMessage(Localize.GetString("InitGameTips"), true, true);
            }

            if (this._configure.isResourceUpdated)
            {
                Log.LogD("InitGame - Reload configures.");
                RepairTool.CleanUnityCache();
                if (this._configure.ClearShaderCache)
                {
                    RepairTool.CleanShaderCache();
                }

                this.OnProgress(0.01f, 0f, 1f);
                // Yielding null waits one frame between reload steps so that the UI can show each
                // progress value.
                yield return null;
                VersionInfo.LoadReleaseInfo();
                MonoSingleton<ResourceService>.GetInstance().LoadConfigure();
                this.OnProgress(0.02f, 0f, 1f);
                yield return null;
                Localize.Reload();
                this.OnProgress(0.05f, 0f, 1f);
                yield return null;
                radix = 0.05f;
            }

            BundleRequest bundleRequest = MonoSingleton<ResourceService>.GetInstance().PreloadBundle();
            while (!bundleRequest.isDone)
            {
                // Maps bundle progress onto radix up to 0.4; with radix 0.05, half done shows
                // 0.225.
                this.OnProgress(bundleRequest.progress, radix, 0.4f - radix);
                yield return new WaitForSeconds(0.1f);
            }

            bundleRequest.Destroy();
            // Sets the bar to exactly 0.4 after the loop, because the last polled progress may be
            // below 1.
            this.OnProgress(1f, radix, 0.4f - radix);
            this.Preload(false);
        }

        private void Preload(bool pure)
        {
            Singleton<AssetService>.GetInstance().StartPreloadAfterUpdate(this._configure.isResourceUpdated, delegate (bool succeed) {
                Log.LogD("InitGame - Preload(): Finished, result:{0}", new object[] { succeed });
                // On failure only a message box is shown and isDone stays false, so the flow does
                // not move on.
                if (succeed)
                {
                    SceneMaterialSerializeMgr.LoadSceneMaterials();
                    base.isDone = true;
                }
                else
                {
                    string message = Localize.GetString("INIT_GAME_ERROR");
                    Singleton<UICommonService>.GetInstance().ShowMsgBox(message);
                }
            }, delegate (float progress) {
                // With pure false, progress maps onto 0.4 to 1.0, so 0.5 gives 0.4 + 0.5 * 0.6 =
                // 0.7; with pure true it would span the whole bar.
                this.OnProgress(progress, pure ? 0f : 0.4f, pure ? 1f : 0.6f);
            });
        }

        private void OnProgress(float progress, float radix, float factor)
        {
            if (this._updateUI != null)
            {
                this._updateUI.SetProgress(radix + (progress * factor));
            }
        }

        public override void Start(ILaunchUI launchUI, IUpdateUI updateUI)
        {
            Log.LogD("InitGame - Start()");
            this._updateUI = updateUI;
            this._currentTip = 0;
            // Zero makes the first Tick show a tip as soon as Time.time exceeds two seconds.
            this._lastNewTipTime = 0f;
            this._coroutine = MonoSingleton<CoroutinesService>.GetInstance().StartGlobalCoroutine(this.Init());
        }

        public override void Stop()
        {
            if (this._coroutine > 0)
            {
                MonoSingleton<CoroutinesService>.GetInstance().StopGlobalCoroutine(this._coroutine);
                this._coroutine = 0;
            }
        }

        public override void Tick()
        {
            float time = Time.time;
            if ((time - this._lastNewTipTime) > 2f)
            {
                // The index rises before the lookup, so keys start at InitGamePhrase1; an empty
                // result is skipped, but the counter keeps rising.
                this._currentTip++;
                this._lastNewTipTime = time;
                string tip = Localize.GetString("InitGamePhrase" + this._currentTip);
                if (!string.IsNullOrEmpty(tip) && (this._updateUI != null))
                {
                    this._updateUI.ShowMessage(tip, false, false);
                }
            }
        }
    }
}
