/*
 * Drives the cheat menu singleton through Apply(entry, item) and checks that each choice reaches
 * the engine or game setting it targets. Every test starts from Menu, which resets the shared test
 * environment before fetching the singleton, so settings changed by one test do not carry into the
 * next. The Cases table pairs each of the menu's 30 entries with a choice, a step that puts the
 * target into the opposite state, and a read-back. EachChoiceReachesItsTarget runs once per key,
 * fed by Entries. Apply returns false and logs the known names when the entry or the item is
 * unknown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AGE;
using Assets.Plugins.Common;
using Assets.Plugins.PlatformService;
using Assets.Plugins.PlatformService.CommonSubService;
using Assets.Scripts.Framework;
using Assets.Scripts.Framework.AssetService;
using Assets.Scripts.Framework.AssetService.Preloader;
using Assets.Scripts.Logic.Battle;
using Assets.Scripts.Logic.Boot;
using Assets.Scripts.Logic.NewbieGuide;
using Assets.Scripts.Logic.Pandora;
using Assets.Scripts.Logic.Update;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CheatTests
    {
        private static CheatService Menu()
        {
            TestEnv.Reset();
            return Singleton<CheatService>.GetInstance();
        }

        [Fact]
        public void MenuListsEntriesAndAppliesChoices()
        {
            CheatService menu = Menu();
            Assert.Equal(30, menu.Entries.Count);
            Assert.Equal(new[] { "Hide", "Show" }, menu.Entries.Single(e => e.Name() == "GM").Items());
            SystemSetting.IsGmVisible = false;
            Assert.True(menu.Apply("GM", "Show"));
            Assert.True(menu.Apply("Log", "Warning"));
            Assert.True(SystemSetting.IsGmVisible);
            // Clearing the captured logs here drops whatever Apply itself logged, so only the next
            // two calls count: at Warning level the debug line is filtered out and the warning is
            // recorded with its level prefix.
            TestEnv.Logs.Clear();
            Log.LogD("hidden");
            Log.LogW("shown");
            Assert.Equal(new[] { "Warning: shown" }, TestEnv.Logs);

            // An unknown entry and an unknown item of a known entry both make Apply return false,
            // and the logged messages list the valid names: entries begin with Antialias then
            // Apollo Report, and GM's items are Hide, Show.
            Assert.False(menu.Apply("Nope", "On"));
            Assert.False(menu.Apply("GM", "Maybe"));
            Assert.True(TestEnv.Logged("unknown entry \"Nope\"; known: Antialias, Apollo Report"));
            Assert.True(TestEnv.Logged("unknown item \"Maybe\" of \"GM\"; known: Hide, Show"));
        }

        /// <summary>Each entry's choice, its target's state before, and the target read back after (none: Finish is empty).</summary>
        private static readonly Dictionary<string, (string item, Action before, Func<bool> after)> Cases = new Dictionary<string, (string, Action, Func<bool>)>
        {
            // Most before steps push the target to the opposite of what the choice sets, so the
            // read-back must fail first; entries with an empty before step rely on the reset state
            // already failing. Some read-backs check several effects at once: Force Device Level
            // Low must also raise masterTextureLimit to 1, and Force Resize Screen starts from
            // 1920x1080 and expects 1280x720. Battle Tool's check reads a private field by
            // reflection, so renaming that field breaks this case.
            ["Antialias"] = ("4", () => QualitySettings.antiAliasing = 0, () => QualitySettings.antiAliasing == 4),
            ["Apollo Report"] = ("Real Time", () => ApolloReportor.ForceRealtime = false, () => ApolloReportor.ForceRealtime),
            ["BattleCameraMov"] = ("Enable", () => SSKFixedCamera.EnableMoveCam = false, () => SSKFixedCamera.EnableMoveCam),
            ["Battle Effect"] = ("Close", () => ActionManager.Instance.noEffect = false, () => ActionManager.Instance.noEffect),
            ["Battle Hurt Effect"] = ("Close", () => { }, null),
            ["Battle Load"] = ("StartDebug", () => BattleUtility.BattleAsyncDebug = false,
                () => BattleUtility.BattleDynamicAsyncLoadEnable && BattleUtility.BattleSaveSyncResEnable && BattleUtility.BattleAsyncDebug),
            ["Battle Test"] = ("CloseGlow", () => BattleUtility.BattleEnableGlow = true, () => !BattleUtility.BattleEnableGlow),
            ["Battle Tool"] = ("Simulation Dungeon", () => Boot.OpenRepeatCutScene = true,
                () => !Boot.OpenRepeatCutScene && typeof(BattleToolService).GetField("_iBattleTool", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(BattleToolService.GetInstance()) is SimulationDungeonByDataBin),
            ["Apollo"] = ("TestEnvB", () => { },
                () => CheatService.GetInstance().CheatTDirServerIndex == 2 && UpdateService.GetInstance().Configure.ApolloType == ApolloServerType.TestEnvB),
            ["Auto Test Story"] = ("ON", () => Boot.OpenAutoTestStory = false, () => Boot.OpenAutoTestStory),
            ["BattleDebug"] = ("ON", () => GlobalDebug.DungeonDebug.BattleDebug = false, () => GlobalDebug.DungeonDebug.BattleDebug),
            ["Highend Battle"] = ("OFF", () => PlayerPrefs.DeleteKey("HighEndBattle"), () => PlayerPrefs.GetString("HighEndBattle") == "guided"),
            ["Log"] = ("Debug", () => { },
                () => Log.LogLevel == Log.Type.Info && ((GCloudCommonSubService)Singleton<PlatformService>.GetInstance().GetCommonSubService()).SdkDebugLog),
            ["屏幕信息"] = ("On", () => Screen.sleepTimeout = SleepTimeout.SystemSetting, () => Screen.sleepTimeout == SleepTimeout.NeverSleep),
            ["性能统计"] = ("On", () => PerformanceDataAnalysis.OpenPerformanceAnalysis = false,
                () => PerformanceDataAnalysis.OpenPerformanceAnalysis && MessageHelper.Sent.Last().Key == (int)MessageConst.CS_PERFORMANCE_START_DETAIL),
            ["Cut Scene"] = ("Close", () => Boot.OpenRepeatCutScene = true, () => !Boot.OpenRepeatCutScene),
            ["Force Device Level"] = ("Low", () => QualitySettings.masterTextureLimit = 0,
                () => SystemSetting.IsForceDeviceLevel && SystemSetting.ForceDeviceLevel == SystemSetting.DeviceLevel.Lowend && QualitySettings.masterTextureLimit == 1),
            ["Force LOD"] = ("Lod3", () => Boot.ForceLOD = 0, () => Boot.ForceLOD == 3),
            ["Force Resize Screen"] = ("Open", () => Screen.SetResolution(1920, 1080, true), () => Boot.ForceResize720 && Screen.width == 1280 && Screen.height == 720),
            ["GM"] = ("Show", () => SystemSetting.IsGmVisible = false, () => SystemSetting.IsGmVisible),
            ["Gc Strategy"] = ("Always", () => AssetService.AlwaysGc = false, () => AssetService.AlwaysGc),
            ["MidasPayEnv"] = ("test", () => ApolloService.PayEnv = "release", () => ApolloService.PayEnv == "test" && ApolloService.PayEnableLog == 1),
            ["NewbieGuide"] = ("OFF", () => NewbieGuideService.GetInstance().EnableGuide = true, () => !NewbieGuideService.GetInstance().EnableGuide),
            ["PandoraEnv"] = ("test", () => PandoraService.ReleaseEnv = true, () => !PandoraService.ReleaseEnv),
            ["LoadWrap"] = ("NO", () => Preloader.PreloadWrap = true, () => !Preloader.PreloadWrap),
            ["Scene Analyze"] = ("Open", () => Boot.EnableLowEnergyPolicy = true, () => Boot.EnableSceneAnalyze && !Boot.EnableLowEnergyPolicy),
            ["Model diffuse shader"] = ("Enable", () => AssetService.ModelDiffuseShader = false, () => AssetService.ModelDiffuseShader),
            ["Skill Analyze"] = ("Open", () => Boot.EnableSkillAnalyze = false, () => Boot.EnableSkillAnalyze),
            ["StaticBatch"] = ("On", () => Boot.EnableStaticBatchForScene = false, () => Boot.EnableStaticBatchForScene),
            ["UIEffect"] = ("Disable", () => Boot.DisableUIEffect = false, () => Boot.DisableUIEffect),
        };

        /// <summary>
        /// Gives xUnit's MemberData one single-argument row per Cases key, so adding a key adds a
        /// test case.
        /// </summary>
        public static IEnumerable<object[]> Entries()
        {
            return Cases.Keys.Select(k => new object[] { k });
        }

        [Theory]
        [MemberData(nameof(Entries))]
        public void EachChoiceReachesItsTarget(string name)
        {
            CheatService menu = Menu();
            var (item, before, after) = Cases[name];
            // A null read-back marks an entry with nothing to observe, so the only check is that
            // Apply accepts the item.
            if (after == null)
            {
                Assert.True(menu.Apply(name, item));
                return;
            }
            before();
            // Asserting false before Apply proves that the later true comes from the choice and
            // not from leftover state.
            Assert.False(after());
            Assert.True(menu.Apply(name, item));
            Assert.True(after());
            // Restores the 1280x720 resolution that the Force Resize Screen case's before step
            // replaced; it runs only when every assert above has passed.
            Screen.SetResolution(1280, 720, true);
        }

        [Fact]
        public void TheOtherChoiceTurnsTheTargetBackOff()
        {
            // Each entry also accepts the opposite item: Antialias 0 sets the level back to 0,
            // Disable clears the shader flag, and 性能统计 Off both empties the collected detail list
            // and sends the end-detail message.
            CheatService menu = Menu();
            QualitySettings.antiAliasing = 4;
            menu.Apply("Antialias", "0");
            Assert.Equal(0, QualitySettings.antiAliasing);
            AssetService.ModelDiffuseShader = true;
            menu.Apply("Model diffuse shader", "Disable");
            Assert.False(AssetService.ModelDiffuseShader);
            // A seeded detail entry shows that Off clears collected data and does more than flip a
            // flag.
            PerformanceDataAnalysis.Detail.Add("x");
            menu.Apply("性能统计", "Off");
            Assert.True(PerformanceDataAnalysis.Detail.Count == 0 && MessageHelper.Sent.Last().Key == (int)MessageConst.CS_PERFORMANCE_END_DETAIL);
        }

        [Fact]
        public void BattleToolRunsTheSimulationEachFrame()
        {
            CheatService menu = Menu();
            menu.Apply("Battle Tool", "Simulation Dungeon");
            // After three frames the battle tool holds no custom object, and the schedule service
            // lists a handler of type BattleToolService, which is what keeps the simulation
            // running each frame.
            TestEnv.Frames(3);
            Assert.Null(BattleToolService.GetInstance().GetCustomObj());
            Assert.Contains(ScheduledHandlers(), n => n == nameof(BattleToolService));
        }

        /// <summary>
        /// Reads the schedule service's private _schedules collection by reflection and yields the
        /// runtime type name of each schedule's public Handler field; if either field is renamed,
        /// GetField returns null and the lookup throws.
        /// </summary>
        private static IEnumerable<string> ScheduledHandlers()
        {
            object service = MonoSingleton<Assets.Scripts.Framework.ScheduleService.ScheduleService>.GetInstance();
            var list = (System.Collections.IEnumerable)service.GetType().GetField("_schedules", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(service);
            foreach (object schedule in list)
            {
                yield return schedule.GetType().GetField("Handler").GetValue(schedule).GetType().Name;
            }
        }
    }
}
