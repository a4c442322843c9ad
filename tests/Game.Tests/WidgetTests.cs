/*
 * Tests drive the custom NGUI widgets (cycle scroll view, drag forwarder, popup list, drag object
 * and list-item fade) through the test engine loop. Each test starts from TestEnv.Reset, builds
 * its GameObjects by hand and sends input with SendMessage. It then advances time with
 * EngineLoop.Frame or TestEnv.Frames and asserts on transforms, labels and the event logs it
 * recorded. UiCamera gives a pixel-to-world mapping, so screen positions in the tests can be read
 * directly as world offsets.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Plugins.NGUI.Scripts.Custom;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class WidgetTests
    {
        /// <summary>A 1:1 pixel orthographic UI camera: screen (640, 360) is the world origin.</summary>
        private static Camera UiCamera()
        {
            // A 720-pixel-high screen with orthographicSize 360 gives one world unit per pixel,
            // and the camera sits on the z axis, so screen (740, 410) maps to world (100, 50).
            Screen.SetResolution(1280, 720, true);
            var go = new GameObject("UICamera");
            go.transform.position = new Vector3(0f, 0f, -10f);
            Camera camera = go.AddComponent<Camera>();
            camera.orthographic = true;
            camera.orthographicSize = 360f;
            go.AddComponent<UICamera>();
            // The camera is also published as UICamera.currentCamera, because this static field is
            // where the widgets under test find a camera for event positions.
            UICamera.currentCamera = camera;
            return camera;
        }

        /// <summary>
        /// Holds the view and its items, plus a log of the strings written by the view's start,
        /// stop and initialize callbacks.
        /// </summary>
        private class Carousel
        {
            public CMCycleScrollView View;
            public CMCycleItem[] Items;
            public List<string> Events = new List<string>();
        }

        /// <summary>Nine items on vertical slots 100 apart; item 0 in the centre slot.</summary>
        private static Carousel Build()
        {
            TestEnv.Reset();
            UiCamera();
            var c = new Carousel();
            var root = new GameObject("Carousel");
            // The root stays inactive until ItemList and the callbacks are set, because Unity runs
            // the view's Awake and OnEnable only on SetActive(true).
            root.SetActive(false);
            c.Items = new CMCycleItem[9];
            // Items alternate outward from the centre: item 0 is in slot 4, item 1 in slot 3
            // (above), item 2 in slot 5 (below), and items 7 and 8 are at the ends.
            int[] slotOfItem = { 4, 3, 5, 2, 6, 1, 7, 0, 8 };
            for (int i = 0; i < 9; i++)
            {
                var item = new GameObject("Item" + i);
                item.transform.SetParent(root.transform);
                // The y value is (4 - slot) * 100, so slot 4 gives 0, slot 3 gives 100, slot 5
                // gives -100, slot 0 gives 400 and slot 8 gives -400.
                item.transform.localPosition = new Vector3(0f, (4 - slotOfItem[i]) * 100f, 0f);
                item.AddComponent<UIWidget>().height = 80;
                c.Items[i] = item.AddComponent<CMCycleItem>();
                // Each item gets one child label, and Label() reads its text.
                new GameObject("Label").AddComponent<UILabel>().transform.SetParent(item.transform, false);
            }
            c.View = root.AddComponent<CMCycleScrollView>();
            c.View.ItemList = c.Items;
            c.View.onStartMove = v => c.Events.Add("start " + v);
            c.View.onStopMove = v => c.Events.Add("stop " + v);
            c.View.onInitializeItem = (item, index, value) => c.Events.Add("label " + index);
            root.SetActive(true);
            // One frame lets the newly activated view run its start-up before SetData is called.
            EngineLoop.Frame(0.02f);
            return c;
        }

        /// <summary>
        /// Returns the text of the first UILabel under the item, which is the label Build added.
        /// </summary>
        private static string Label(CMCycleItem item)
        {
            return item.GetComponentInChildren<UILabel>().text;
        }

        [Fact]
        public void CarouselShowsScrollsFlicksAndSteps()
        {
            Carousel c = Build();
            // With values 1 to 5, the centre item shows 1 and the items below show 2, 3 and 4 in
            // order. Items 1 and 3 sit above the centre, where no value is smaller than 1, so they
            // stay empty.
            c.View.SetData(1, 5);
            Assert.Equal("1", Label(c.Items[0]));
            Assert.Equal(new[] { "2", "3", "4", "", "" }, new[] { 2, 4, 6, 1, 3 }.Select(i => Label(c.Items[i])));
            int changes = 0;
            EventDelegate.Add(c.View.onValueChange, () => changes++);
            c.Events.Clear();
            // Jumping to 2 moves item 2 into the centre at once. Only item 7, the topmost, is
            // reinitialized, now showing 5, and onValueChange fires exactly once.
            c.View.ScrollToNum(2, true);
            Assert.Equal(2, c.View.Value);
            Assert.Equal(new[] { "label 7" }, c.Events);
            Assert.Equal("5", Label(c.Items[7]));
            Assert.Equal(1, changes);
            Assert.True(c.Items[2].transform.localPosition == Vector3.zero);

            c.Events.Clear();
            // Three 40-pixel drags add up to 120, more than one 100-unit slot. After release, 150
            // frames of 0.02 s give the view 3 s to settle.
            c.View.gameObject.SendMessage("OnPress", true);
            for (int i = 0; i < 3; i++)
            {
                EngineLoop.Frame(0.02f);
                c.View.gameObject.SendMessage("OnDrag", new Vector2(0f, 40f));
            }
            c.View.gameObject.SendMessage("OnPress", false);
            TestEnv.Frames(150, 0.02f);
            string[] moves = c.Events.Where(e => !e.StartsWith("label")).ToArray();
            Assert.StartsWith("start ", moves[0]);
            // Outside of label events, a gesture must give exactly one start followed by one stop,
            // and the stop reports the final Value.
            Assert.Equal(new[] { "stop " + c.View.Value }, moves.Skip(1));
            Assert.True(c.View.Value > 2);

            c.View.ScrollToNum(3, true);
            c.Events.Clear();
            // A press and release with no drag, followed by a click 300 pixels right of screen
            // centre, moves the value by exactly one step, from 3 to 4.
            UICamera.lastEventPosition = new Vector2(640f + 300f, 360f);
            c.View.gameObject.SendMessage("OnPress", true);
            c.View.gameObject.SendMessage("OnPress", false);
            c.View.gameObject.SendMessage("OnClick");
            TestEnv.Frames(100, 0.02f);
            Assert.Equal(4, c.View.Value);
            Assert.Equal(new[] { "start 4", "stop 4" }, c.Events.Where(e => !e.StartsWith("label")));

            // In circle mode, after a 40-pixel downward drag and settling, the first eight items
            // must all end at different heights.
            c.View.mIsCircle = true;
            c.View.SetData(3, 7);
            c.View.gameObject.SendMessage("OnPress", true);
            EngineLoop.Frame(0.02f);
            c.View.gameObject.SendMessage("OnDrag", new Vector2(0f, -40f));
            c.View.gameObject.SendMessage("OnPress", false);
            TestEnv.Frames(150, 0.02f);
            Assert.Equal(8, c.Items.Take(8).Select(i => i.transform.localPosition.y).Distinct().Count());

            // The string overload fills the centre item with the first entry and the item below it
            // with the second.
            c.View.SetData(new[] { "spring", "summer", "autumn" });
            Assert.Equal("spring", Label(c.Items[0]));
            Assert.Equal("summer", Label(c.Items[2]));
        }

        [Fact]
        public void ChildDragsReachTheCarousel()
        {
            Carousel c = Build();
            c.View.SetData(1, 5);
            var card = new GameObject("Card");
            card.transform.SetParent(c.Items[0].transform);
            // The forwarder sits two levels under the view. After one frame it must have found
            // that view as its scrollView.
            CMDragCycleScrollView forward = card.AddComponent<CMDragCycleScrollView>();
            EngineLoop.Frame(0.02f);
            Assert.Same(c.View, forward.scrollView);

            card.SendMessage("OnPress", true);
            EngineLoop.Frame(0.02f);
            card.SendMessage("OnDrag", new Vector2(0f, 60f));
            card.SendMessage("OnPress", false);
            TestEnv.Frames(150, 0.02f);
            // A 60-pixel drag on the card moves the carousel, which shows that the card forwards
            // the drag to the view.
            Assert.True(c.View.Value > 1);

            c.View.ScrollToNum(2, true);
            // The same click 300 pixels right, sent to the card, steps the view from 2 to 3.
            UICamera.lastEventPosition = new Vector2(640f + 300f, 360f);
            card.SendMessage("OnPress", true);
            card.SendMessage("OnPress", false);
            card.SendMessage("OnClick");
            TestEnv.Frames(100, 0.02f);
            Assert.Equal(3, c.View.Value);
        }

        [Fact]
        public void PopupListOpensChoosesAndCloses()
        {
            TestEnv.Reset();
            var root = new GameObject("Popup");
            root.SetActive(false);
            CMPopupList popup = root.AddComponent<CMPopupList>();
            popup.PullList = new GameObject("PullList");
            popup.FlodState = new GameObject("Fold");
            popup.UnFlodState = new GameObject("UnFold");
            // Each option is a GameObject with a child label holding its name, and the array ends
            // with a null entry.
            popup.itemData = new[] { "North", "South", "East" }.Select(name =>
            {
                var item = new GameObject(name);
                item.transform.SetParent(popup.PullList.transform);
                UILabel label = new GameObject("Label").AddComponent<UILabel>();
                label.text = name;
                label.transform.SetParent(item.transform);
                return item;
            }).Append(null).ToArray();
            var chosen = new List<string>();
            EventDelegate.Add(popup.onChange, () => chosen.Add(CMPopupList.current.value));
            root.SetActive(true);
            // Activating the root reports the first option once through onChange and leaves the
            // pull list hidden.
            Assert.Equal(new[] { "North" }, chosen);
            Assert.False(popup.PullList.activeSelf);

            EngineLoop.Frame(0.02f);
            // Clicking the root opens the pull list, shows FlodState and hides UnFlodState.
            root.SendMessage("OnClick");
            Assert.True(popup.PullList.activeSelf);
            Assert.True(popup.FlodState.activeSelf);
            Assert.False(popup.UnFlodState.activeSelf);

            // A current UICamera and a selected object are set before the option is clicked.
            // UICamera.current is static, so it is cleared at the end.
            UICamera.current = new GameObject("UICamera").AddComponent<UICamera>();
            UICamera.selectedObject = popup.itemData[2];
            popup.itemData[2].SendMessage("OnClick");
            // Picking "East" reports it through onChange, sets selectedIndex to 2 and folds the
            // list again.
            Assert.Equal(new[] { "North", "East" }, chosen);
            Assert.Equal(2, popup.selectedIndex);
            Assert.False(popup.PullList.activeSelf);
            Assert.True(popup.UnFlodState.activeSelf);
            UICamera.current = null;
        }

        [Fact]
        public void DraggedWidgetFollowsTheFingerInsideItsRectangle()
        {
            TestEnv.Reset();
            UiCamera();
            UIWidget area = new GameObject("Area").AddComponent<UIWidget>();
            area.width = 400;
            // The rectangle spans x from -200 to 200 and y from -100 to 100 around the world
            // origin.
            area.height = 200;
            CMDragObject dragged = new GameObject("Knob").AddComponent<CMDragObject>();
            dragged.transform.position = new Vector3(0f, 0f, 5f);
            dragged.BoundsRect = area;

            // The position comes from currentTouch.pos, not from the zero drag delta, and z stays
            // at 5.
            UICamera.currentTouch.pos = new Vector2(640f + 100f, 360f + 50f);
            dragged.gameObject.SendMessage("OnDrag", Vector2.zero);
            Assert.True(TestEnv.Near(dragged.transform.position, new Vector3(100f, 50f, 5f)));
            // A touch that maps to (190, 0) leaves the knob at (100, 50), so with a bounds
            // rectangle this move is not applied.
            UICamera.currentTouch.pos = new Vector2(640f + 190f, 360f);
            dragged.gameObject.SendMessage("OnDrag", Vector2.zero);
            Assert.True(TestEnv.Near(dragged.transform.position, new Vector3(100f, 50f, 5f)));

            dragged.BoundsRect = null;
            // With no rectangle, the knob follows the same touch to (190, 0).
            dragged.gameObject.SendMessage("OnDrag", Vector2.zero);
            Assert.True(TestEnv.Near(dragged.transform.position, new Vector3(190f, 0f, 5f)));
        }

        [Fact]
        public void ListItemFadesInAfterItsDelay()
        {
            TestEnv.Reset();
            var go = new GameObject("Item");
            UIWidget widget = go.AddComponent<UIWidget>();
            CMScrollViewItemAnim anim = go.AddComponent<CMScrollViewItemAnim>();
            Transform offset = new GameObject("Offset").transform;
            int finished = 0;
            anim.SetFadeInFinishCallback(() => finished++);
            // Ticks are 0.1 s. At 0.2 s the widget is still transparent and the offset is
            // unchanged, at 0.4 s alpha is near half, at 0.6 s it is full while the offset is
            // still moving, and by 1.1 s the offset is zero and the callback has fired once.
            anim.PlayFadeIn(offset, 0.2f, 0.2f, 0.4f, new Vector3(100f, 0f, 0f));
            TestEnv.Frames(2, 0.1f);
            Assert.Equal(0f, widget.alpha);
            Assert.True(offset.localPosition == new Vector3(100f, 0f, 0f), offset.localPosition.ToString());
            TestEnv.Frames(2, 0.1f);
            Assert.InRange(widget.alpha, 0.4f, 0.6f);
            TestEnv.Frames(2, 0.1f);
            Assert.Equal(1f, widget.alpha);
            Assert.InRange(offset.localPosition.x, 1f, 99f);
            Assert.Equal(0, finished);
            TestEnv.Frames(5, 0.1f);
            Assert.True(offset.localPosition == Vector3.zero);
            Assert.Equal(1, finished);

            // On an inactive object PlayFadeIn calls the finish callback at once, with no frames
            // run.
            go.SetActive(false);
            anim.PlayFadeIn(offset, 0.2f, 0.2f, 0.4f, Vector3.one);
            Assert.Equal(2, finished);
        }
    }
}
