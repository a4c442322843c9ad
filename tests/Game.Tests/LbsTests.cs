/*
 * Opens the location-based map screen by switching the UI state to "Lbs" and checks the resulting
 * map scene, its buttons and the UI root it loads. Open clears GCLOUD_MY_LOCATION so location
 * lookups start out unavailable, adds a UICamera, and creates the module service before the state
 * change; it returns the first map view of the first page. The last test drives ModuleService
 * directly, adding recording modules to its private list to check update order, asset collection
 * and teardown order.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Assets.Plugins.Common;
using Assets.Scripts.Framework.AssetService.Loader;
using Assets.Scripts.Framework.UI;
using Assets.Scripts.Logic.ModuleService;
using Gcloud.Map;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LbsTests
    {
        private static AMapView Open()
        {
            TestEnv.Reset();
            Environment.SetEnvironmentVariable("GCLOUD_MY_LOCATION", null);
            new GameObject("UICamera").AddComponent<UICamera>();
            Singleton<ModuleService>.GetInstance();
            Singleton<UIStateService>.GetInstance().ChangeState("Lbs");
            return (AMapView)((APage)AScene.Current.Pages[0]).MapViews[0];
        }

        private static GameObject RootChild(string name)
        {
            return GameObject.Find("UILbsRoot(Clone)").transform.Find(name).gameObject;
        }

        [Fact]
        public void EnteringTheLbsStateOpensTheMap()
        {
            AMapView view = Open();
            // Entering the state a second time still leaves one page and one UIPrefabCpt, so
            // reopening does not stack a second map or root; while the map is open the UI camera
            // is disabled, and the map fills the screen at zoom 16 with 10 markers.
            Singleton<UIStateService>.GetInstance().ChangeState("Lbs");
            Assert.False(UICamera.first.enabled);
            Assert.Single(AScene.Current.Pages);
            var page = (APage)AScene.Current.Pages[0];
            Assert.Equal((Screen.width, Screen.height), (view.Rect.Size.Width, view.Rect.Size.Height));
            Assert.Equal(16f, view.ZoomLevel);
            Assert.Equal((39.941857, 116.354227), (view.CenterCoordinate.Latitude, view.CenterCoordinate.Longitude));
            Assert.Equal(10, view.Markers.Count);
            Assert.Equal(new[] { "返回", "定位" }, page.Buttons.ConvertAll(b => b.Text));
            Assert.Single(UnityEngine.Object.FindObjectsOfType<UIPrefabCpt>());
        }

        [Fact]
        public void LocateRecentresOnMyLocation()
        {
            AMapView view = Open();
            var page = (APage)AScene.Current.Pages[0];
            ((AButton)page.Buttons[1]).Click();
            // With the variable unset, the lookup fails with LOCATION_UNAVAILABLE and the centre
            // stays where it was; once the variable is set to "22.3,114.1", the map recentres
            // there and lays out its 10 markers within 0.01 degrees of latitude around it.
            Assert.True(TestEnv.Logged("OnGetMyLocation ErrorCode:LOCATION_UNAVAILABLE"));
            Assert.Equal(39.941857, view.CenterCoordinate.Latitude);

            Environment.SetEnvironmentVariable("GCLOUD_MY_LOCATION", "22.3,114.1");
            try
            {
                ((AButton)page.Buttons[1]).Click();
                Assert.Equal((22.3, 114.1), (view.CenterCoordinate.Latitude, view.CenterCoordinate.Longitude));
                Assert.Equal(10, view.Markers.Count);
                Assert.All(view.Markers, m => Assert.InRange(m.Position.Latitude, 22.29, 22.31));
            }
            finally
            {
                // Clearing the variable in finally keeps a failed assert from leaving the location
                // set for later tests in the same process.
                Environment.SetEnvironmentVariable("GCLOUD_MY_LOCATION", null);
            }
        }

        [Fact]
        public void BackReleasesTheMapAndLeavingDisposesTheRoot()
        {
            Open();
            var page = (APage)AScene.Current.Pages[0];
            UIButton search = RootChild("Search").GetComponent<UIButton>();
            ((AButton)page.Buttons[0]).Click();
            Assert.Null(AScene.Current);
            Assert.True(UICamera.first.enabled);

            Singleton<UIStateService>.GetInstance().ChangeState("Main");
            EngineLoop.Frame(0.1f);
            Assert.Null(GameObject.Find("UILbsRoot(Clone)"));
            Assert.Empty(search.onClick);

            // Leaving straight after entering also closes the scene and re-enables the camera.
            Singleton<UIStateService>.GetInstance().ChangeState("Lbs");
            Singleton<UIStateService>.GetInstance().ChangeState("Main");
            Assert.Null(AScene.Current);
            Assert.True(UICamera.first.enabled);
        }

        /// <summary>
        /// The recorder belongs to no UI state, yet it still receives the actions sent by the
        /// root's Search and Report buttons, as the test below shows.
        /// </summary>
        private class ActionRecorder : UIMediator
        {
            public readonly List<string> Actions = new List<string>();

            protected override string[] GetBelongsUIStateName() { return new string[0]; }

            protected override bool OnAction(string id, object param)
            {
                Actions.Add(id);
                return true;
            }
        }

        [Fact]
        public void SearchAndReportSendActions()
        {
            Open();
            var recorder = new ActionRecorder();
            Singleton<UIStateService>.GetInstance().AddMediator(recorder);
            TestEnv.Click(RootChild("Search"));
            TestEnv.Click(RootChild("Report"));
            Assert.Equal(new[] { "DoSearchLbsPlayer", "DoReportLbsPlayer" }, recorder.Actions);
        }

        private class RecordingModule : ModuleBase
        {
            public string Name;
            public List<string> Log;

            public override void ProcessControl() { Log.Add("process " + Name); }
            public override void GetPrepareAssetData(AssetCollectFilter collection) { collection.Add(Name); }
            public override void Destroy() { Log.Add("destroy " + Name); }
        }

        [Fact]
        public void ModulesProcessPrepareAndDestroyInOrder()
        {
            TestEnv.Reset();
            ModuleService service = Singleton<ModuleService>.GetInstance();
            // The service's private module list is read by reflection so that recording modules
            // can be added after the service's own setup.
            var modules = (CMList<ModuleBase>)typeof(ModuleService).GetField("_modules", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(service);
            var log = new List<string>();
            modules.Add(new RecordingModule { Name = "a", Log = log });
            modules.Add(new RecordingModule { Name = "b", Log = log });
            // Modules are processed only once ten seconds of frames have passed: nine one-second
            // frames leave the log empty, and the tenth processes a then b in list order.
            TestEnv.Frames(9, 1f);
            Assert.Empty(log);
            TestEnv.Frames(1, 1f);
            Assert.Equal(new[] { "process a", "process b" }, log);

            var collection = new AssetCollectFilter();
            service.GetPrepareAssetData(collection);
            // Asset collection lists the service's own root prefab path before the paths of each
            // module.
            Assert.Equal(new[] { "UIPrefab/Lbs/UILbsRoot", "a", "b" }, collection.AssetPaths);

            log.Clear();
            service.Uninitialize();
            // Uninitialize destroys modules in reverse order, and ten further seconds bring no
            // more processing.
            Assert.Equal(new[] { "destroy b", "destroy a" }, log);
            TestEnv.Frames(10, 1f);
            Assert.Equal(2, log.Count);
        }
    }
}
