/*
 * Builds a minimal scene for the gold-mining mini-game by hand and drives the rope (ShenZi), its
 * hook and the map (MapConTrol) frame by frame. Build wires every reference the rope needs, with
 * one rope filling both player slots, and subscribes a Listener to the grab-success and
 * grab-request events. AddMineral places minerals where the straight-down hook head will arrive,
 * so frame counts line up with rope growth. The tests advance time with EngineLoop.Frame or
 * TestEnv.Frames and check the rope state, its sprite height, which minerals are visible and the
 * recorded events.
 */
using System.Collections.Generic;
using Assets.Plugins.Common;
using Assets.Scripts.Framework.EventService;
using Assets.Scripts.Logic.Declare;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class GoldMinerTests
    {
        /// <summary>
        /// The UI root is scaled by this factor, so one local unit is 1/360 of a world unit;
        /// AddMineral converts pixel distances with it, e.g. a reach of 300 puts a mineral at y =
        /// -330/360 ≈ -0.917.
        /// </summary>
        private const float Pixel = 1f / 360f;

        /// <summary>
        /// Its private handlers are registered by method name through EventService, so their names
        /// must match the strings passed in Build.
        /// </summary>
        private class Listener
        {
            public readonly List<string> Events = new List<string>();

            private void OnGrabSuc(EventDeclare.GrabSuccedArg arg) { Events.Add("suc " + arg.ID + " " + (MineralType)arg.type); }

            private void OnReqGrabIn(EventDeclare.ReqGrabInArg arg) { Events.Add("req " + arg.isHost + " " + (MineralType)arg.mineralType + " " + arg.mineralID); }
        }

        private class Scene
        {
            public ShenZi ShenZi;
            public MapConTrol Map;
            public Transform RotatePoint;
            public Transform Map1;
            public Listener Listener = new Listener();
        }

        private static GameObject Child(Transform parent, string name, Vector3 localPosition = default(Vector3))
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            go.transform.localPosition = localPosition;
            return go;
        }

        /// <summary>The objects the mini-game's scene holds: a UI root scaled to pixels, the rope, the hook and a map.</summary>
        private static Scene Build()
        {
            TestEnv.Reset();
            var scene = new Scene();
            var root = new GameObject("UIRoot");
            root.transform.localScale = new Vector3(Pixel, Pixel, Pixel);
            scene.RotatePoint = Child(root.transform, "RotatePoint").transform;
            GameObject rope = Child(scene.RotatePoint, "ShenZi");
            // The rope and the map stay inactive while their components are added and wired; Unity
            // delays Awake on an inactive object until it is activated, so those components first
            // run with every reference already set.
            rope.SetActive(false);
            // A 60-pixel rope whose head child sits 30 pixels down is the idle length the tests
            // expect the rope to return to.
            rope.AddComponent<UISprite>().height = 60;
            rope.AddComponent<TweenHeight>().enabled = false;
            ShenZi shenZi = rope.AddComponent<ShenZi>();
            shenZi.nullGameObject = Child(rope.transform, "Head", new Vector3(0f, -30f, 0f)).transform;
            shenZi.realGrabGameObject = Child(rope.transform, "Real", new Vector3(0f, -30f, 0f)).transform;
            shenZi.Graber = Child(root.transform, "Graber").transform;
            shenZi.GraberShow = Child(root.transform, "GraberShow").transform;
            shenZi.gouziTf = Child(shenZi.Graber, "GouZi").transform;
            shenZi.gouzi = shenZi.gouziTf.gameObject.AddComponent<GouZi>();
            shenZi.gouzi.shenzi = shenZi;
            shenZi.SwitchAnimation = Child(root.transform, "Switch").AddComponent<Animation>();
            shenZi.JiaZiAnimation = Child(root.transform, "JiaZi").AddComponent<Animation>();
            shenZi.YanMove = Child(root.transform, "Yan").AddComponent<CMTweener>();
            shenZi.GrabEffect = Child(root.transform, "GrabEffect");
            shenZi.GrabSucEffect = Child(root.transform, "GrabSucEffect");
            shenZi.GrabFlyEffect = Child(root.transform, "GrabFlyEffect");
            shenZi.GrabFlyEffect.AddComponent<TweenPosition>().enabled = false;
            shenZi.FlyEndPos = Child(root.transform, "FlyEnd", new Vector3(500f, 300f, 0f)).transform;
            shenZi.BoomEffect = Child(root.transform, "Boom");
            shenZi.GouZiEffect = Child(root.transform, "GouZiEffect");
            shenZi.JiQiEffect = Child(root.transform, "JiQiEffect");
            shenZi.leftJiaZi = Child(root.transform, "Left").transform;
            shenZi.rightJiaZi = Child(root.transform, "Right").transform;
            shenZi.guiguiAnimation = Child(root.transform, "Guigui").AddComponent<SkeletonAnimation>();
            GameObject mapObject = Child(root.transform, "Map");
            mapObject.SetActive(false);
            scene.Map = mapObject.AddComponent<MapConTrol>();
            scene.Map.MapAttachTf = mapObject.transform;
            scene.Map.Player1ShenZi = shenZi;
            scene.Map.Player2ShenZi = shenZi;
            shenZi.MapControl = scene.Map;
            scene.Map1 = Child(mapObject.transform, "UIUnionMinerMap1(Clone)").transform;
            Child(scene.Map1, "BackGround").AddComponent<Mineral>();
            rope.SetActive(true);
            mapObject.SetActive(true);
            scene.ShenZi = shenZi;
            Singleton<EventService>.GetInstance().AddEventHandler(EventId.UiUnionMinerGrabSuc, scene.Listener, "OnGrabSuc");
            Singleton<EventService>.GetInstance().AddEventHandler(EventId.UiUnionMinerReqGrabIn, scene.Listener, "OnReqGrabIn");
            return scene;
        }

        /// <summary>A mineral on the map where the straight-down hook head is after the rope grew by "reach" pixels.</summary>
        private static Mineral AddMineral(Scene scene, string name, MineralType type, float reach, float aside = 0f)
        {
            GameObject go = Child(scene.Map1, name);
            // x is the world offset given by aside, and y is the head's -30 local pixels minus
            // reach, in world units; with aside 0.25 the mineral sits 90 pixels to one side.
            go.transform.position = new Vector3(aside, (-30f - reach) * Pixel, 0f);
            Mineral mineral = go.AddComponent<Mineral>();
            mineral.mineralType = type;
            mineral.GrabSpeed = 300f;
            return mineral;
        }

        [Fact]
        public void RopeSwingsShootsAndReturns()
        {
            Scene scene = Build();
            scene.ShenZi.SetGameStart();
            float lowest = 0f, highest = 0f;
            // 120 frames of 1/30 s give four seconds of swinging; angles above 180 are folded to
            // negatives so both extremes compare directly, and each side must peak between 60 and
            // 76 degrees.
            for (int i = 0; i < 120; i++)
            {
                EngineLoop.Frame(1f / 30f);
                float z = scene.RotatePoint.localEulerAngles.z;
                z = z > 180f ? z - 360f : z;
                lowest = Mathf.Min(lowest, z);
                highest = Mathf.Max(highest, z);
            }
            Assert.InRange(highest, 60f, 76f);
            Assert.InRange(lowest, -76f, -60f);

            scene.ShenZi.StartGrab(0);
            Assert.Equal(ShenZiState.Grab, scene.ShenZi.shenziState);
            scene.ShenZi.StopTween();
            TestEnv.Frames(5);
            Assert.False(scene.ShenZi.GetComponent<TweenHeight>().enabled);
            scene.ShenZi.ResumeTween();
            Assert.True(scene.ShenZi.GetComponent<TweenHeight>().enabled);
            // About 66 more frames in, the rope has grown to nearly 700 pixels and turned to
            // Shorten without hitting anything; 70 further frames bring it back to Idle at exactly
            // 60, with no events raised.
            TestEnv.Frames(66);
            Assert.Equal(ShenZiState.Shorten, scene.ShenZi.shenziState);
            Assert.InRange(scene.ShenZi.GetComponent<UISprite>().height, 680, 700);
            TestEnv.Frames(70);
            Assert.Equal(ShenZiState.Idle, scene.ShenZi.shenziState);
            Assert.Equal(60, scene.ShenZi.GetComponent<UISprite>().height);
            Assert.Empty(scene.Listener.Events);

            // After GameEnd the swing stops, so the angle read now is unchanged ten frames later.
            scene.ShenZi.GameEnd();
            Vector3 angle = scene.RotatePoint.localEulerAngles;
            TestEnv.Frames(10);
            Assert.True(angle == scene.RotatePoint.localEulerAngles);
        }

        [Fact]
        public void HookGrabsTheGoldAndCarriesItBack()
        {
            Scene scene = Build();
            Mineral gold = AddMineral(scene, "Gold", MineralType.Golden1, 300f);
            scene.Map.InitialMapData(1);
            scene.ShenZi.SetGameStart();
            scene.ShenZi.StartGrab(0);
            // At a reach of 300 the hook meets the gold within 35 frames: the gold is hidden and
            // the rope is shortening while holding mineral 1; the success event is recorded by the
            // time the rope is back at Idle.
            TestEnv.Frames(35);
            Assert.False(gold.gameObject.activeSelf);
            Assert.Equal(ShenZiState.Shorten, scene.ShenZi.shenziState);
            Assert.True(scene.ShenZi.IsGrabbing());
            Assert.Equal(1, scene.ShenZi.GetGrabbingMineralID());
            TestEnv.Frames(40);
            Assert.Equal(ShenZiState.Idle, scene.ShenZi.shenziState);
            Assert.Equal(new[] { "suc 1 Golden1" }, scene.Listener.Events);
            Assert.Equal(0, scene.Map.CheckShowMineralNum());
        }

        [Fact]
        public void ReachingASquirrelAsksToGrabIt()
        {
            Scene scene = Build();
            // As host, reaching a squirrel raises a grab request carrying the host flag, the type
            // and the id instead of grabbing it, so the squirrel stays visible and nothing is
            // held.
            scene.ShenZi.IsHost = true;
            Mineral squirrel = AddMineral(scene, "Squirrel", MineralType.Squirrel, 300f);
            scene.Map.InitialMapData(1);
            scene.ShenZi.SetGameStart();
            scene.ShenZi.StartGrab(0);
            TestEnv.Frames(35);
            Assert.Contains("req True Squirrel 1", scene.Listener.Events);
            Assert.True(squirrel.gameObject.activeSelf);
            Assert.False(scene.ShenZi.IsGrabbing());
        }

        [Fact]
        public void MapNumbersAddsRemovesAndMovesMinerals()
        {
            Scene scene = Build();
            Mineral a = AddMineral(scene, "A", MineralType.Stone1, 100f);
            Mineral b = AddMineral(scene, "B", MineralType.Diamond, 200f);
            scene.Map.InitialMapData(1);
            // InitialMapData numbers A and B 1 and 2 in child order, even though BackGround also
            // carries a Mineral; a mineral added later through AddMineral gets 1000.
            Assert.Equal((1, 2), (a.MineralID, b.MineralID));
            Mineral extra = AddMineral(scene, "C", MineralType.TreasureBox, 400f);
            scene.Map.AddMineral(extra);
            Assert.Equal(1000, extra.MineralID);
            Assert.Same(b, scene.Map.GetMineral(2));
            scene.Map.RemoveMineral(1);
            Assert.False(a.gameObject.activeSelf);
            // With A removed, B and the extra mineral are still shown, so the count is 2;
            // ResetMapData then leaves none.
            Assert.Equal(2, scene.Map.CheckShowMineralNum());
            scene.Map.ResetMapData();
            Assert.Equal(0, scene.Map.CheckShowMineralNum());

            // B starts at x 50 and moves left at 100 per second, turning at -60. Trace: 0.5 s
            // brings it to 0; over the next 0.8 s it reaches -60 after 0.6 s and comes back 20 to
            // -40; 0.5 s more gives 10. The last argument offsets the start by elapsed time, so
            // 0.5 places it at 0 at once.
            b.Move(new Vector3(50f, 10f, 0f), 100f, new Vector3(-100f, 0f, 0f), new Vector3(100f, 0f, 0f), -60f, 60f, 0f);
            Assert.True(b.transform.localPosition == new Vector3(50f, 10f, 0f));
            EngineLoop.Frame(0.5f);
            Assert.Equal(0f, b.transform.localPosition.x, 3);
            EngineLoop.Frame(0.8f);
            Assert.Equal(-40f, b.transform.localPosition.x, 3);
            EngineLoop.Frame(0.5f);
            Assert.Equal(10f, b.transform.localPosition.x, 3);
            b.Move(new Vector3(50f, 10f, 0f), 100f, new Vector3(-100f, 0f, 0f), new Vector3(100f, 0f, 0f), -60f, 60f, 0.5f);
            Assert.Equal(0f, b.transform.localPosition.x, 3);
        }

        [Fact]
        public void PowerUpsAndBomb()
        {
            Scene scene = Build();
            // With Faster the rope grows at 600 pixels a second, so going from 60 to the 700-pixel
            // limit takes (700 - 60) / 600 ≈ 1.067 s.
            scene.ShenZi.Faster(20000);
            scene.ShenZi.StartGrab(0);
            Assert.Equal((700f - 60f) / 600f, scene.ShenZi.GetComponent<TweenHeight>().duration, 3);
            Assert.True(scene.ShenZi.IsUsedFasterProp());

            Scene wide = Build();
            Mineral aside = AddMineral(wide, "Aside", MineralType.Golden1, 300f, 0.25f);
            wide.Map.InitialMapData(1);
            wide.ShenZi.SetGameStart();
            wide.ShenZi.StartGrab(0);
            // A gold piece 90 pixels to the side is missed by a normal hook through a full shoot
            // and return; after Bigger the same shoot catches it within 35 frames.
            TestEnv.Frames(70);
            Assert.True(aside.gameObject.activeSelf);
            TestEnv.Frames(70);
            wide.ShenZi.Bigger(30000);
            wide.ShenZi.StartGrab(0);
            TestEnv.Frames(35);
            Assert.False(aside.gameObject.activeSelf);

            wide.ShenZi.PlayBoomEffect();
            Assert.True(wide.ShenZi.BoomEffect.activeSelf);
            // The bomb effect is still shown 1.8 s after PlayBoomEffect and is hidden by 2.1 s.
            TestEnv.Frames(2, 0.9f);
            Assert.True(wide.ShenZi.BoomEffect.activeSelf);
            TestEnv.Frames(1, 0.3f);
            Assert.False(wide.ShenZi.BoomEffect.activeSelf);
        }
    }
}
