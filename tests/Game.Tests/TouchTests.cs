/*
 * Feeds touches through TestEnv to test the joystick paddle, the gyro camera, the show hall scene
 * and the territory map listener. TestEnv.Touch supplies one touch phase per call, and Lift ends
 * the touch and then clears the touch list. Reset restarts the environment, clears touches and the
 * current UI camera, and adds a FingerInputManager on a Boot object. UiCamera builds an
 * orthographic camera of size 1 with a UICamera and makes it current, so touches can be claimed by
 * the UI. Tests that make a UI camera current clear UICamera.currentCamera before they end, so
 * that static value does not reach the next test.
 */
using System.Collections.Generic;
using Assets.Plugins.Common;
using Assets.Scripts.Framework.EventService;
using Assets.Scripts.Logic.Declare;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TouchTests
    {
        private static void Lift(Vector2 position)
        {
            TestEnv.Touch(TouchPhase.Ended, position);
            // Clearing the touches after the Ended phase stops the lifted finger from being seen
            // again on the next frame.
            Input.SetTouches();
        }

        private static void Reset()
        {
            TestEnv.Reset();
            Input.SetTouches();
            UICamera.currentCamera = null;
            new GameObject("Boot").AddComponent<FingerInputManager>();
        }

        private static Camera UiCamera()
        {
            var go = new GameObject("UICamera");
            Camera camera = go.AddComponent<Camera>();
            camera.orthographic = true;
            camera.orthographicSize = 1f;
            go.AddComponent<UICamera>();
            UICamera.currentCamera = camera;
            return camera;
        }

        private class PaddleListener
        {
            public readonly List<Vector3> Moves = new List<Vector3>();

            /// <summary>
            /// The handler is private and is registered by name through AddEventHandler with
            /// "OnMove"; it records each direction the paddle sends.
            /// </summary>
            private void OnMove(EventDeclare.MoveSyncPaddleMoveArg arg) { Moves.Add(arg.Dirction); }
        }

        [Fact]
        public void JoystickDragsTheKnobAndSendsDirections()
        {
            Reset();
            UiCamera();
            var listener = new PaddleListener();
            Singleton<EventService>.GetInstance().AddEventHandler(EventId.MoveSyncPaddleMove, listener, "OnMove");
            var group = new GameObject("Paddle");
            // Four sprites under the paddle group; the test checks the alpha of the second one
            // once dragging starts.
            for (int i = 0; i < 4; i++)
            {
                new GameObject("sprite" + i).AddComponent<UISprite>().transform.SetParent(group.transform);
            }
            UIWidget knob = new GameObject("Knob").AddComponent<UIWidget>();
            var paddle = new GamePaddle();
            paddle.Initialize(group, knob);

            // Pressing hides the group, and it only shows again once the touch actually moves.
            TestEnv.Touch(TouchPhase.Began, new Vector2(100f, 100f));
            paddle.ProcStartPress();
            Assert.False(group.activeSelf);
            TestEnv.Touch(TouchPhase.Stationary, new Vector2(100f, 100f));
            TestEnv.Touch(TouchPhase.Moved, new Vector2(300f, 100f));
            Assert.True(group.activeSelf);
            Assert.Equal(1f, group.GetComponentsInChildren<UISprite>()[1].alpha);
            TestEnv.Touch(TouchPhase.Moved, new Vector2(300f, 100f));
            // A 200 px drag to the right leaves the knob at x = 80, so the knob offset is expected
            // to stop at 80 units.
            Assert.True(knob.transform.localPosition == new Vector3(80f, 0f, 0f));
            // The first direction sent is zero; the right direction only arrives after an engine
            // frame runs.
            Assert.True(listener.Moves[0] == Vector3.zero);
            EngineLoop.Frame(0.05f);
            Assert.True(listener.Moves[listener.Moves.Count - 1] == Vector3.right);

            TestEnv.Touch(TouchPhase.Moved, new Vector2(100f, 130f));
            // A 30 px drag up stays under that 80 limit, so the knob moves exactly 30.
            Assert.True(knob.transform.localPosition == new Vector3(0f, 30f, 0f));
            TestEnv.Touch(TouchPhase.Moved, new Vector2(100f, 130f));
            Assert.True(listener.Moves[listener.Moves.Count - 1] == Vector3.up);

            // Lifting and one frame return the knob to centre, send a zero direction and clear
            // IsPressing.
            Lift(new Vector2(100f, 130f));
            EngineLoop.Frame(0.05f);
            Assert.True(knob.transform.localPosition == Vector3.zero);
            Assert.True(listener.Moves[listener.Moves.Count - 1] == Vector3.zero);
            Assert.False(paddle.IsPressing);

            // Once disabled, a full press and drag sends no direction and leaves the knob at
            // centre.
            paddle.SetEnable(false);
            int sent = listener.Moves.Count;
            TestEnv.Touch(TouchPhase.Began, new Vector2(100f, 100f));
            paddle.ProcStartPress();
            TestEnv.Touch(TouchPhase.Moved, new Vector2(300f, 100f));
            TestEnv.Touch(TouchPhase.Moved, new Vector2(300f, 100f));
            EngineLoop.Frame(0.05f);
            Assert.Equal(sent, listener.Moves.Count);
            Assert.True(knob.transform.localPosition == Vector3.zero);
        }

        [Fact]
        public void GyroAndDragTurnTheCamera()
        {
            Reset();
            // The attitude starts at 90° yaw, so the controller's starting value differs from the
            // 60° set next.
            Input.gyro.attitude = Quaternion.Euler(0f, 90f, 0f);
            try
            {
                var go = new GameObject("Camera");
                GyroController gyro = go.AddComponent<GyroController>();
                Input.gyro.attitude = Quaternion.Euler(0f, 60f, 0f);
                EngineLoop.Frame(0.1f);
                // After one 0.1 s frame the yaw lies between 90 and 60, so the camera eases toward
                // the gyro rather than snapping; 30 more frames settle it at 60.
                Assert.InRange(go.transform.eulerAngles.y, 60.5f, 89.5f);
                TestEnv.Frames(30, 0.1f);
                Assert.Equal(60f, go.transform.eulerAngles.y, 1);

                // A 200 px horizontal drag is expected to turn the yaw from 60 to 40.
                TestEnv.Touch(TouchPhase.Began, new Vector2(500f, 500f));
                TestEnv.Touch(TouchPhase.Moved, new Vector2(600f, 500f));
                TestEnv.Touch(TouchPhase.Moved, new Vector2(700f, 500f));
                TestEnv.Frames(30, 0.1f);
                Assert.Equal(40f, go.transform.eulerAngles.y, 1);
                // A 1500 px vertical drag is expected to leave the pitch at 90.
                TestEnv.Touch(TouchPhase.Moved, new Vector2(700f, 2000f));
                TestEnv.Frames(30, 0.1f);
                Assert.Equal(90f, go.transform.eulerAngles.x, 1);
                Lift(new Vector2(700f, 2000f));

                bool focused = false;
                // Focusing on a point along +x takes more than 1.0 s and at most 1.5 s of frames
                // before the callback runs; the camera then faces +x within 0.5°.
                gyro.FocusToTargetPos(new Vector3(10f, 0f, 0f), () => focused = true);
                TestEnv.Frames(10, 0.1f);
                Assert.False(focused);
                TestEnv.Frames(5, 0.1f);
                Assert.True(focused);
                Assert.True(Vector3.Angle(go.transform.forward, Vector3.right) < 0.5f);
            }
            finally
            {
                // Input.gyro is shared with the other tests, so its attitude is put back here.
                Input.gyro.attitude = Quaternion.identity;
            }
        }

        [Fact]
        public void ShowHallTapsDragsAndFocus()
        {
            Reset();
            var art = new GameObject("Art");
            // The art scene is built inactive and then activated; on activation the statue is
            // expected on layer 12 and the road layer on layer 13.
            art.SetActive(false);
            ShowHallArtScene artScene = art.AddComponent<ShowHallArtScene>();
            var statue = new GameObject("Statue");
            statue.transform.SetParent(art.transform);
            statue.transform.position = new Vector3(0f, 0f, 10f);
            statue.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 2f);
            artScene.roadLayer = new GameObject("Road");
            artScene.roadLayer.transform.SetParent(art.transform);
            art.SetActive(true);
            Assert.Equal((12, 13), (statue.layer, artScene.roadLayer.layer));

            var hall = new GameObject("Hall");
            hall.SetActive(false);
            ShowHallSceneA scene = hall.AddComponent<ShowHallSceneA>();
            scene.TargetCamera = new GameObject("Camera").AddComponent<Camera>();
            scene.CameraFollowNode = new GameObject("Follow").transform;
            scene.FocusCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
            var hits = new List<Transform>();
            scene.SetFingerDownCallBack(h => { hits.Add(h.transform); return true; });
            var drags = new List<string>();
            scene.SetDragCallback((i, p, s) => drags.Add("begin"), (i, p, d) => drags.Add("move"), (i, p) => drags.Add("end"));
            hall.SetActive(true);

            // A tap at screen centre is expected to hit the statue 10 units ahead and report it
            // once through the finger-down callback.
            Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
            TestEnv.Touch(TouchPhase.Began, centre);
            Lift(centre);
            Assert.Equal(new[] { statue.transform }, hits);

            Camera ui = UiCamera();
            // With a UI camera culling layer 5 and a layer-5 button in its view, the same tap is
            // taken by the UI and the hall records no new hit.
            ui.cullingMask = 1 << 5;
            var button = new GameObject("Button") { layer = 5 };
            button.AddComponent<BoxCollider>().size = new Vector3(1f, 1f, 1f);
            button.transform.position = ui.transform.position + new Vector3(0f, 0f, 5f);
            TestEnv.Touch(TouchPhase.Began, centre);
            Lift(centre);
            Assert.Single(hits);
            // Cleared so the following touches reach the scene again.
            UICamera.currentCamera = null;

            // A drag reports begin, move and end to the drag callbacks and does not count as a
            // tap.
            TestEnv.Touch(TouchPhase.Began, new Vector2(100f, 100f));
            TestEnv.Touch(TouchPhase.Moved, new Vector2(200f, 100f));
            Lift(new Vector2(200f, 100f));
            Assert.Equal(new[] { "begin", "move", "end" }, drags);
            Assert.Single(hits);

            var target = new GameObject("Npc").transform;
            var lookPos = new GameObject("LookPos").transform;
            lookPos.SetParent(target);
            // LookPos sits at (0, 2, -4), relative to the npc at the origin.
            lookPos.position = new Vector3(0f, 2f, -4f);
            new GameObject("LookAt").transform.SetParent(target);
            bool done = false;
            scene.Focus(true, target, 0.5f, () => done = true);
            TestEnv.Frames(3, 0.1f);
            // After 3 frames of 0.1 s the follow node is two thirds of the way from the origin to
            // LookPos; after 6 more frames it sits on LookPos and the callback has run.
            Assert.True(scene.CameraFollowNode.position == new Vector3(0f, 4f / 3f, -8f / 3f));
            TestEnv.Frames(6, 0.1f);
            Assert.True(scene.CameraFollowNode.position == lookPos.position);
            Assert.True(scene.IsInFocus());
            Assert.True(done);
        }

        [Fact]
        public void TerritoryMapDragsUnlessTheUiTakesThem()
        {
            Reset();
            var drags = new List<string>();
            UnionTerritoryBigMapListener listener = new GameObject("Map").AddComponent<UnionTerritoryBigMapListener>();
            listener.ListenFingerInput((i, p, s) => drags.Add("begin"), (i, p, d) => drags.Add("move"), (i, p) => drags.Add("end"));
            listener.RegisterFingerInputDrag();
            // With no UI camera, a plain drag reaches all three map callbacks.
            TestEnv.Touch(TouchPhase.Began, new Vector2(100f, 100f));
            TestEnv.Touch(TouchPhase.Moved, new Vector2(200f, 100f));
            Lift(new Vector2(200f, 100f));
            Assert.Equal(new[] { "begin", "move", "end" }, drags);

            Camera ui = UiCamera();
            // With a UI camera present and its receiver mask set to layer 11, the same drag is
            // expected not to reach the map.
            UICamera.first.eventReceiverMask = 1 << 11;
            TestEnv.Touch(TouchPhase.Began, new Vector2(100f, 100f));
            TestEnv.Touch(TouchPhase.Moved, new Vector2(200f, 100f));
            Lift(new Vector2(200f, 100f));
            Assert.Equal(3, drags.Count);

            UICamera.first.eventReceiverMask = 1 << 5;
            // A large collider on layer 17 in front of the camera still blocks the drag even
            // though the mask is now layer 5.
            var block = new GameObject("Block") { layer = 17 };
            block.AddComponent<BoxCollider>().size = new Vector3(100f, 100f, 1f);
            block.transform.position = new Vector3(0f, 0f, 5f);
            TestEnv.Touch(TouchPhase.Began, new Vector2(100f, 100f));
            TestEnv.Touch(TouchPhase.Moved, new Vector2(200f, 100f));
            Lift(new Vector2(200f, 100f));
            Assert.Equal(3, drags.Count);

            // After the block is shrunk to one unit and moved to x = 1.6, a drag starting at (100,
            // 360) reaches the map again, adding one more begin, move and end.
            block.transform.position = new Vector3(1.6f, 0f, 5f);
            block.GetComponent<BoxCollider>().size = Vector3.one;
            TestEnv.Touch(TouchPhase.Began, new Vector2(100f, 360f));
            TestEnv.Touch(TouchPhase.Moved, new Vector2(700f, 360f));
            TestEnv.Touch(TouchPhase.Moved, new Vector2(1200f, 360f));
            Lift(new Vector2(1200f, 360f));
            Assert.Equal(new[] { "begin", "move", "end" }, drags.GetRange(3, drags.Count - 3));
            UICamera.currentCamera = null;
        }
    }
}
