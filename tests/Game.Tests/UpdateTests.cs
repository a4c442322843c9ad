/*
 * Runs the boot and update flow end to end through TestEnv. It checks the files left under the
 * extract path, the texts shown on screen, log lines, and requests to restart or quit. Boot adds a
 * Boot object, steps the engine loop and collects each distinct on-screen text in first-seen
 * order; MsgBoxButton finds a button on the open message box so a test can click it. Other tests
 * cover how UpdateConfigure picks an environment and builds JSON, and the progress rules of the
 * update screen. Tests that move shipped files or change statics put them back in finally, so
 * later tests start from the shipped setup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Assets.Plugins.Common;
using Assets.Scripts.Framework.AssetService;
using Assets.Scripts.Logic.Boot;
using Assets.Scripts.Logic.Update;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class UpdateTests
    {
        /// <summary>
        /// Read on each use rather than cached, so it follows whatever path the current reset set
        /// up.
        /// </summary>
        private static string Extract { get { return FileManager.GetIFSExtractPath(); } }

        /// <summary>Boots and runs frames, recording every text that shows on screen.</summary>
        private static List<string> Boot(int frames, float delta = 1f / 30f)
        {
            new GameObject("Boot").AddComponent<Boot>();
            var shown = new List<string>();
            for (int i = 0; i < frames; i++)
            {
                EngineLoop.Frame(delta);
                foreach (string text in TestEnv.Screen())
                {
                    // Only the first appearance is kept, so a text shown over many frames appears
                    // once, in first-seen order.
                    if (!shown.Contains(text))
                    {
                        shown.Add(text);
                    }
                }
            }
            return shown;
        }

        private static GameObject MsgBoxButton(string name)
        {
            return GameObject.Find("MsgBox(Clone)").transform.Find(name).gameObject;
        }

        [Fact]
        public void FirstRunCopiesConfigAndSecondRunPassesAtOnce()
        {
            TestEnv.Reset();
            // Twenty frames of 0.5 s give the first run time to copy the config files into PkgBase
            // and finish the flow.
            List<string> shown = Boot(20, 0.5f);
            Assert.True(File.Exists(Extract + "/PkgBase/sskgame.ifs.res"));
            Assert.True(File.Exists(Extract + "/PkgBase/filelist.json"));
            Assert.True(File.Exists(Extract + "/PkgBase/Config/ResourceVersion.txt"));
            Assert.Contains("app:1.2.3.4.52817  res:1.2.3.4", shown);
            Assert.Contains("100%", shown);
            Assert.Contains(Localize.GetString("InitGamePhrase1"), shown);
            Assert.True(TestEnv.Logged("update flow finished"));
            Assert.Null(GameObject.Find("Update(Clone)"));
            // No error lines are expected on a clean first run.
            Assert.False(TestEnv.Logged("Error: "));

            // The second boot follows Reset(true) with the res file and ui bundle deleted; it is
            // expected to log the missing bundle, treat the app as not new, skip fetching new
            // version info and finish without restoring the res file.
            TestEnv.Reset(true);
            File.Delete(Extract + "/PkgBase/sskgame.ifs.res");
            File.Delete(Extract + "/PkgBase/Bundles/ui.bundle");
            Boot(20);
            Assert.True(TestEnv.Logged("bundle Bundles/ui.bundle not found"));
            Assert.True(TestEnv.Logged("AfterAppUpdate - Not new app"));
            Assert.True(TestEnv.Logged("FirstExtract - Start(): Not new app"));
            Assert.False(TestEnv.Logged("OnGetNewVersionInfo"));
            Assert.True(TestEnv.Logged("update flow finished"));
            Assert.False(File.Exists(Extract + "/PkgBase/sskgame.ifs.res"));
        }

        [Fact]
        public void DllCheckMovesThePatchAndAsksForRestart()
        {
            TestEnv.Reset();
            Directory.CreateDirectory(Extract + "/PkgBase/Dll");
            // A patch dll in the extract folder is expected to move into the cache Dll folder,
            // with a restart prompt that stops the flow before InitGame.
            File.WriteAllText(Extract + "/PkgBase/Dll/Assembly-CSharp.dll", "patch");
            int restarts = NativeHelper.RestartCount;
            List<string> shown = Boot(10);
            Assert.False(File.Exists(Extract + "/PkgBase/Dll/Assembly-CSharp.dll"));
            Assert.Equal("patch", File.ReadAllText(FileManager.GetCachePath() + "/Dll/Assembly-CSharp.dll"));
            Assert.Contains(Localize.GetString("UpdateNeedRestart"), shown);
            Assert.False(TestEnv.Logged("step InitGame"));

            // Confirming requests exactly one restart, and the message box is gone after the next
            // frame.
            TestEnv.Click(MsgBoxButton("Confirm"));
            Assert.Equal(restarts + 1, NativeHelper.RestartCount);
            EngineLoop.Frame(0.1f);
            Assert.Null(GameObject.Find("MsgBox(Clone)"));
        }

        [Fact]
        public void AfterAppUpdateFailureOffersRepair()
        {
            TestEnv.Reset();
            string shipped = Path.Combine(Application.streamingAssetsPath, "IfsConfig/filelist.json");
            // Hiding the shipped filelist makes the after-app-update step fail with the
            // disk-access message; confirming is expected to restart and delete the whole extract
            // folder.
            File.Move(shipped, shipped + ".away");
            try
            {
                List<string> shown = Boot(10);
                Assert.Contains(Localize.GetString("DiskAccessDenied"), shown);
                Assert.False(TestEnv.Logged("step DllCheck"));
                int restarts = NativeHelper.RestartCount;
                TestEnv.Click(MsgBoxButton("Confirm"));
                Assert.Equal(restarts + 1, NativeHelper.RestartCount);
                Assert.False(Directory.Exists(Extract));
            }
            finally
            {
                // Restored even when an assertion fails, since later tests boot from the same
                // streaming assets.
                File.Move(shipped + ".away", shipped);
            }
        }

        [Fact]
        public void InitGameFailureStopsTheFlow()
        {
            TestEnv.Reset();
            // A preload path that cannot load makes InitGame fail, showing the init error and
            // phrase 3, and the flow never logs that it finished.
            Singleton<AssetService>.GetInstance().PreloadList.Add("No/Such/Asset");
            List<string> shown = Boot(20, 0.5f);
            Assert.Contains(Localize.GetString("INIT_GAME_ERROR"), shown);
            Assert.Contains(Localize.GetString("InitGamePhrase3"), shown);
            Assert.False(TestEnv.Logged("update flow finished"));
        }

        [Fact]
        public void AutoTestingFileSwitchesEnvironmentAndSkips()
        {
            TestEnv.Reset();
            // The file sets apollo=TestEnvB and skip=true; the flow is expected to use that
            // environment, skip AfterAppUpdate, go on to InitGame and write a result file with
            // update=False, zero size and resversion 0.0.0.0.
            File.WriteAllText(Application.persistentDataPath + "/8BADF00D", "apollo=TestEnvB\nskip=true\n");
            Boot(10);
            Assert.Equal(ApolloServerType.TestEnvB, Singleton<UpdateService>.GetInstance().Configure.ApolloType);
            Assert.False(TestEnv.Logged("step AfterAppUpdate"));
            Assert.True(TestEnv.Logged("step InitGame"));
            Assert.Equal("update=False\nsize=0.00 KB\nappversion=1.2.3.4.52817\nresversion=0.0.0.0",
                File.ReadAllText(Application.persistentDataPath + "/8G00DF00D"));

            // Without the file, a fresh boot is expected to use Normal and write no result file.
            TestEnv.Reset();
            Boot(10);
            Assert.Equal(ApolloServerType.Normal, Singleton<UpdateService>.GetInstance().Configure.ApolloType);
            Assert.False(File.Exists(Application.persistentDataPath + "/8G00DF00D"));
        }

        [Fact]
        public void ConfigurePicksEnvironmentAndBuildsJson()
        {
            try
            {
                // ApolloType is chosen from LuaInteraction statics: the defaults give Normal,
                // ApolloEnvXianYouType 2 gives XianYou_HK_TW_Macao_Taiwan_Test, and
                // SimulatorEdition wins over it, giving Simulator_Normal.
                Assert.Equal(ApolloServerType.Normal, new UpdateConfigure().ApolloType);
                LuaInteraction.ApolloEnvXianYouType = 2;
                Assert.Equal(ApolloServerType.XianYou_HK_TW_Macao_Taiwan_Test, new UpdateConfigure().ApolloType);
                LuaInteraction.SimulatorEdition = true;
                var configure = new UpdateConfigure { AppVersion = "1.2.3.4", ResVersion = "1.2.3.5", ResourcePath = "/extract" };
                Assert.Equal(ApolloServerType.Simulator_Normal, configure.ApolloType);

                // The app check JSON is expected under basic_version with 11 server urls, a fixed
                // service id and a retry count of 13. The res and first-extract JSON only need to
                // parse, and the first-extract one carries ResVersion 1.2.3.5.
                JsonElement app = JsonDocument.Parse(configure.GetAppCheckJson()).RootElement.GetProperty("basic_version");
                Assert.Equal(11, app.GetProperty("m_server_url_list").GetArrayLength());
                Assert.Equal("tcp://update.example:10001", app.GetProperty("m_server_url_list")[0].GetString());
                Assert.Equal(10000003, app.GetProperty("m_service_id").GetInt32());
                Assert.Equal(13, app.GetProperty("m_retry_count").GetInt32());
                JsonDocument.Parse(configure.GetResCheckJson());
                Assert.Contains("1.2.3.5", configure.GetFirstExtractCheckJson());
                JsonDocument.Parse(configure.GetFirstExtractCheckJson());
                // For Simulator_Normal the current environment's server info is expected to have
                // ID 3079.
                Assert.Equal(3079u, configure.GetCurEnvGcloudSvrInfo().ID);
            }
            finally
            {
                // Reset so other tests build UpdateConfigure with the Normal environment.
                LuaInteraction.ApolloEnvXianYouType = 0;
                LuaInteraction.SimulatorEdition = false;
            }
        }

        [Fact]
        public void UpdateScreenRules()
        {
            TestEnv.Reset();
            var screen = new UIUpdatePrefabClass();
            screen.Create(null);
            UILabel percent = screen.GetComponent<UILabel>(5);
            UILabel info = screen.GetComponent<UILabel>(4);
            // Progress never goes down: 0.456 shows 46% after rounding 45.6, and the later 0.3 is
            // ignored.
            screen.SetProgress(0.456f);
            screen.SetProgress(0.3f);
            Assert.Equal("46%", percent.text);
            // ShowMessage with these flags resets the percent to 0%, so progress can climb again.
            screen.ShowMessage("again", true, false);
            Assert.Equal("0%", percent.text);
            // Byte counts are shown in MB with two decimals: 5242880 / 1048576 = 5.00 and 10485760
            // gives 10.00, and their ratio sets 50%.
            screen.SetProgress(5242880, 10485760);
            Assert.Equal("5.00M/10.00M", info.text);
            Assert.Equal("50%", percent.text);
            // A total of 0 is ignored, so both texts keep their previous values instead of
            // dividing by zero.
            screen.SetProgress(1, 0);
            Assert.Equal("5.00M/10.00M", info.text);
            Assert.Equal("50%", percent.text);
        }
    
        [Fact]
        public void FirstExtractUnpacksTheFirstPackageOnAFreshInstall()
        {
            TestEnv.Reset();
            // A fresh install extracts the first package, showing the extract message and 30%
            // along the way, writing the common bundle and removing first.ifs.res and the res list
            // afterwards.
            List<string> shown = Boot(30);
            Assert.Contains(Localize.GetString("UpdateExtractFirstPackage"), shown);
            Assert.Contains("30%", shown);
            Assert.Equal("placeholder bundle: common\n", File.ReadAllText(Extract + "/PkgBase/Bundles/common.bundle"));
            Assert.False(File.Exists(Extract + "/PkgBase/first.ifs.res"));
            Assert.False(File.Exists(Extract + "/PkgBase/apollo_reslist.flist"));
            int cleanup = TestEnv.Logs.FindIndex(l => l.Contains("FirstExtract - Cleanup()"));
            // Cleanup must be logged before the AfterAppUpdate step; InRange fails if either line
            // is missing (index -1) or they come in the wrong order.
            Assert.InRange(cleanup, 0, TestEnv.Logs.FindIndex(l => l.Contains("step AfterAppUpdate")));
            Assert.True(TestEnv.Logged("update flow finished"));
        }

        [Fact]
        public void FirstExtractErrorsQuitOrRetry()
        {
            TestEnv.Reset();
            Directory.CreateDirectory(Extract + "/PkgBase");
            // A file sitting where the Bundles folder should be makes extraction fail with type 3
            // and code 3145730, and confirming that error quits.
            File.WriteAllText(Extract + "/PkgBase/Bundles", "not a folder");
            List<string> shown = Boot(10);
            Assert.Contains(shown, t => t.Contains("type 3") && t.Contains("(code 3145730)"));
            TestEnv.Click(MsgBoxButton("Confirm"));
            Assert.True(Application.isQuitting);

            TestEnv.Reset();
            string first = Path.Combine(Application.streamingAssetsPath, "first");
            // Moving the shipped first folder away gives a type 2 error instead; it is put back
            // before confirming, so the retry extracts the ui bundle and the flow finishes without
            // quitting.
            Directory.Move(first, first + ".away");
            try
            {
                shown = Boot(10);
                Assert.Contains(shown, t => t.Contains("type 2"));
            }
            finally
            {
                Directory.Move(first + ".away", first);
            }
            TestEnv.Click(MsgBoxButton("Confirm"));
            TestEnv.Frames(30);
            Assert.False(Application.isQuitting);
            Assert.True(File.Exists(Extract + "/PkgBase/Bundles/ui.bundle"));
            Assert.True(TestEnv.Logged("update flow finished"));
        }

        [Fact]
        public void FirstExtractWithoutTheUpdateServiceFails()
        {
            TestEnv.Reset();
            // Switching to WindowsEditor is expected to leave first extract without its update
            // service, so it fails with that reason and FirstExtractResourceVersion in the
            // message.
            Application.platform = RuntimePlatform.WindowsEditor;
            try
            {
                List<string> shown = Boot(3);
                Assert.Contains(Localize.GetString("UpdateExtractFirstPackageFailed", "service unavailable", VersionInfo.FirstExtractResourceVersion), shown);
            }
            finally
            {
                // Set back to Android for the tests that follow.
                Application.platform = RuntimePlatform.Android;
            }
        }
    }
}
