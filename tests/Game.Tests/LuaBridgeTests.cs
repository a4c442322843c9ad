/*
 * Checks the C#-to-Lua bridges: battery notifications calling Lua globals, a drop item reporting
 * its arc and pull toward a collector through a Lua sender table, Pandora SDK events and actions
 * crossing between Dictionary and LuaTable, a Pandora node copying its panel depth, and the
 * newbie-guide print button. Lua callbacks are C# delegates stored in Lua tables, so each test
 * records exactly what reached Lua and in what order.
 */
using System;
using System.Collections.Generic;
using Assets.Plugins.Common;
using Assets.Scripts.Framework.Lua;
using Assets.Scripts.Logic;
using Assets.Scripts.Logic.Boot;
using Assets.Scripts.Logic.EntityBehaviorHost;
using Assets.Scripts.Logic.Pandora;
using Assets.Scripts.Logic.PopupShow;
using UnityEngine;
using XLua;
using Xunit;

namespace Game.Tests
{
    public class LuaBridgeTests
    {
        /// <summary>
        /// Getting this property creates the Lua service on first use.
        /// </summary>
        private static LuaTable Lua { get { return LuaService.GetInstance().LuaEnv.Global; } }

        [Fact]
        public void BatteryEventsReachLua()
        {
            TestEnv.Reset();
            var calls = new List<string>();
            BatteryService battery = BatteryService.GetInstance();
            Assert.True(AndroidNativeHelper.BatteryServiceEnabled);
            // Before any Lua handler exists, a charging message with an empty argument leaves
            // IsPowerCharging false.
            battery.gameObject.SendMessage("BatteryServiceHandleMsgOnPowerIsCharging", "");
            Assert.False(battery.IsPowerCharging);

            Lua.Set("SendPowerIsLow", (Action)(() => calls.Add("low")));
            Lua.Set("SendPowerIsOK", (Action)(() => calls.Add("ok")));
            Lua.Set("SendPowerIsCharging", (Action<bool>)(c => calls.Add("charging " + c)));
            try
            {
                // A low-battery message is dropped while Boot.EnableLowEnergyPolicy is off.
                battery.gameObject.SendMessage("BatteryServiceHandleMsgOnPowerIsLow", "19");
                Assert.Empty(calls);
                Boot.EnableLowEnergyPolicy = true;
                battery.gameObject.SendMessage("BatteryServiceHandleMsgOnPowerIsLow", "19");
                battery.gameObject.SendMessage("BatteryServiceHandleMsgOnPowerIsOK", "21");
                battery.gameObject.SendMessage("BatteryServiceHandleMsgOnPowerIsCharging", "");
                Assert.Equal(new[] { "low", "ok", "charging True" }, calls);
            }
            finally
            {
                // The flag is static, so it is reset even when an assertion fails, to keep it from
                // leaking into other tests.
                Boot.EnableLowEnergyPolicy = false;
            }

            calls.Clear();
            battery.CheckIsPowerCharging();
            Assert.Empty(calls);
            // CheckIsPowerCharging reports nothing straight away. Its "charging False" result
            // reaches Lua only after several frames.
            TestEnv.Frames(6, 0.1f);
            Assert.Equal(new[] { "charging False" }, calls);

            // After Uninitialize the service is disabled, and a later check sends nothing more to
            // Lua.
            battery.Uninitialize();
            Assert.False(AndroidNativeHelper.BatteryServiceEnabled);
            battery.CheckIsPowerCharging();
            TestEnv.Frames(6, 0.1f);
            Assert.Single(calls);
        }

        [Fact]
        public void DropItemArcsThenFliesToTheCollector()
        {
            TestEnv.Reset();
            var positions = new List<Vector3>();
            var notices = new List<string>();
            LuaTable sender = LuaService.GetInstance().LuaEnv.NewTable();
            // Every frame the drop item sends a PosChange message whose table carries the current
            // Pos.
            sender.Set("SendMessageToRegister", (Action<string, LuaTable>)((id, t) => { Assert.Equal("PosChange", id); positions.Add(t.Get<Vector3>("Pos")); }));
            sender.Set("NotifySlaveScript", (Action<string, LuaTable>)((id, t) => notices.Add(id)));
            var item = new DropItemBehaviorHost(sender);
            item.Initialize();
            // Over three 0.1 s frames the item rises above y 1.5 in the middle, lands exactly at
            // (3,0,0) and enters DropFinishState.
            item.ActionMotion(300, 2f, 3f, Vector3.zero, Vector3.right, 10f, 1f);
            TestEnv.Frames(3, 0.1f);
            Assert.Equal(3, positions.Count);
            Assert.True(positions[1].y > 1.5f);
            Assert.True(positions[2] == new Vector3(3f, 0f, 0f));
            Assert.Equal(DropItemBehaviorHost.State.DropFinishState, item.CurState);

            // Setting AdsorbPos after landing pulls the item onto that point within four frames.
            // "DropItemSetDead" is the first notice sent.
            item.AdsorbPos = new Vector3(3f, 0f, 2f);
            TestEnv.Frames(4, 0.1f);
            Assert.True(item.CurPos == new Vector3(3f, 0f, 2f));
            Assert.Equal(new[] { "DropItemSetDead" }, notices.ToArray()[..1]);
            // After UnInitialize, further frames produce no positions and no notices.
            item.UnInitialize();
            int count = positions.Count + notices.Count;

            TestEnv.Frames(2, 0.1f);
            Assert.Equal(count, positions.Count + notices.Count);

            var instant = new DropItemBehaviorHost(sender);
            instant.Initialize();
            // With a first argument of 0, the drop is finished after a single frame.
            instant.ActionMotion(0, 2f, 3f, Vector3.zero, Vector3.right, 10f, 1f);
            EngineLoop.Frame(0.1f);
            Assert.Equal(DropItemBehaviorHost.State.DropFinishState, instant.CurState);
        }

        [Fact]
        public void PandoraEventsObjectsAndActions()
        {
            TestEnv.Reset();
            // PandoraSDK.Actions is static, so it is emptied before the test.
            PandoraSDK.Actions.Clear();
            var events = new List<LuaTable>();
            LuaTable pandoraTable = LuaService.GetInstance().LuaEnv.NewTable();
            pandoraTable.Set("OnPandoraEvent", (Action<LuaTable>)(t => events.Add(t)));
            Lua.Set("PandoraService", pandoraTable);
            PandoraService.GetInstance().InitPandora();

            // The "[a,\"b\"]" value becomes a Lua array with indices 1 and 2 and the quotes
            // removed.
            PandoraSDK.RaiseEvent(new Dictionary<string, string> { { "type", "open" }, { "list", "[a,\"b\"]" }, { "none", "[]" } });
            Assert.Equal("open", events[0].Get<string>("type"));
            Assert.Equal("a", events[0].Get<LuaTable>("list").Get<int, string>(1));
            Assert.Equal("b", events[0].Get<LuaTable>("list").Get<int, string>(2));
            // An empty "[]" list comes out as nil instead of an empty table.
            Assert.Null(events[0].Get<LuaTable>("none"));

            var go = new GameObject("panel");
            PandoraSDK.RaiseCallObject("show", "42", "act", go);
            Assert.Equal(("show", "42", "act"), (events[1].Get<string>("type"), events[1].Get<string>("itemId"), events[1].Get<string>("origin")));
            Assert.Same(go, events[1].Get<UnityEngine.Object>("go"));
            // A call-object event with a null GameObject never reaches Lua, so the count stays at
            // 2.
            PandoraSDK.RaiseCallObject("show", "42", "act", null);
            Assert.Equal(2, events.Count);

            LuaTable action = LuaService.GetInstance().LuaEnv.NewTable();
            action.Set("op", "close");
            // Entries with an empty key or an empty value are left out of the action dictionary,
            // and a null action table adds nothing.
            action.Set("", "x");
            action.Set("empty", "");
            PandoraService.GetInstance().OnSendAction(action);
            Assert.Equal(new Dictionary<string, string> { { "op", "close" } }, PandoraSDK.Actions[0]);
            PandoraService.GetInstance().OnSendAction(null);
            Assert.Single(PandoraSDK.Actions);
        }

        [Fact]
        public void PandoraNodeFollowsItsPanelDepth()
        {
            TestEnv.Reset();
            var go = new GameObject("node");
            UIPanel panel = go.AddComponent<UIPanel>();
            PandoraNode node = go.AddComponent<PandoraNode>();
            // The node picks up the panel depth only on a frame update, not when the depth is
            // assigned.
            panel.depth = 7;
            Assert.Equal(0, node.depth);
            EngineLoop.Frame(0.1f);
            Assert.Equal(7, node.depth);

            new GameObject("bare").AddComponent<PandoraNode>();
            // A node on an object without a UIPanel logs this message.
            Assert.True(TestEnv.Logged("There is no panel in pandora node."));
        }

        [Fact]
        public void NewbieGuidePrintCallsLuaOnlyWhenItIsUp()
        {
            TestEnv.Reset();
            // The first click happens before any Lua service exists, and it must not start one.
            new PrintNewbieGuideInfoHelper().OnPrintClick();
            Assert.False(LuaService.IsValidate());
            int prints = 0;
            // Reading Lua creates the service, so the second click reaches the Lua global.
            Lua.Set("PrintPopupShowCaseInfo", (Action)(() => prints++));
            new PrintNewbieGuideInfoHelper().OnPrintClick();
            Assert.Equal(1, prints);
        }
    }
}
