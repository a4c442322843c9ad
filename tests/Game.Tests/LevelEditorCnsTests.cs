/*
 * Exercises level-editor trigger data, the NPC camera-view check, and the runtime performance
 * sampler that writes Rt_*.xml reports to the CNS folder under the persistent data path. Trigger
 * builds a trigger with a group, an id and an action group. Config sets up one "login" flow with a
 * 1-second limit and a 0.1-second filter, plus a "ui" snapshot sampled every second with a
 * draw-call limit of 1. Reports returns no files when the folder is missing, so the tests can
 * demand exactly one. In the XML, readings over a limit are marked with the limit written as
 * &lt;=.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Plugins.Common;
using Assets.Plugins.Common.CNS;
using Assets.Plugins.Common.CNS.Information;
using Assets.Scripts.Logic.LevelEditor;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LevelEditorCnsTests
    {
        private static TriggerEntityScriptableSingleInfo Trigger(int group, int id, int actionGroup = 0)
        {
            TriggerEntityScriptableSingleInfo info = TriggerEntityScriptableSingleInfo.CreateNew();
            info.TriggerGroupID = group;
            info.TriggerID = id;
            info.ActionGroupID = actionGroup;
            return info;
        }

        [Fact]
        public void TriggerDataAddSortDeleteInsert()
        {
            TriggerEntityScriptableInfo data = ScriptableObject.CreateInstance<TriggerEntityScriptableInfo>();
            TriggerEntityScriptableSingleInfo g1t2 = Trigger(1, 2, 7);
            data.AddSingleInfo(Trigger(2, 1));
            data.AddSingleInfo(g1t2);
            data.AddSingleInfo(Trigger(1, 3));
            data.AddSingleInfo(Trigger(1, 1));
            Assert.Same(g1t2, data.GetSingleInfo(1, 2));
            Assert.Same(g1t2, data.GetSingleInfoByActionGroupID(7));
            Assert.Null(data.GetSingleInfo(3, 1));

            data.SortSingleInfo();
            // Sorting orders triggers by group, then by trigger id.
            Assert.Equal(new[] { "1.1", "1.2", "1.3", "2.1" }, data.infos.Select(i => i.TriggerGroupID + "." + i.TriggerID));

            // Deleting 1.1 renumbers the rest of group 1 down by one, so 1.2 becomes 1.1 and 1.3
            // becomes 1.2; the former g1t2 now leads the list.
            data.DeleteSingleInfo(data.infos[0]);
            Assert.Equal(new[] { "1.1", "1.2", "2.1" }, data.infos.Select(i => i.TriggerGroupID + "." + i.TriggerID));
            Assert.Same(g1t2, data.infos[0]);

            TriggerEntityScriptableSingleInfo added = TriggerEntityScriptableSingleInfo.CreateNew();
            // Inserting after g1t2, now 1.1, places the new trigger at index 1 as 1.2 and pushes
            // the next trigger of the group back to 1.3.
            data.InsertSingleInfo(g1t2, added);
            Assert.Equal(new[] { "1.1", "1.2", "1.3", "2.1" }, data.infos.Select(i => i.TriggerGroupID + "." + i.TriggerID));
            Assert.Same(added, data.infos[1]);

            g1t2.Conditions[0].NPCID = "npc";
            // Clone copies the current ids 1.1 and the condition values, but the copy gets its own
            // condition objects.
            TriggerEntityScriptableSingleInfo copy = g1t2.Clone();
            Assert.Equal((1, 1, "npc"), (copy.TriggerGroupID, copy.TriggerID, copy.Conditions[0].NPCID));
            Assert.NotSame(g1t2.Conditions[0], copy.Conditions[0]);
        }

        [Fact]
        public void NpcInViewOfTheCameraPose()
        {
            TestEnv.Reset();
            var cameraObject = new GameObject("Camera") { tag = "MainCamera" };
            cameraObject.AddComponent<Camera>();
            cameraObject.transform.position = new Vector3(5f, 5f, 5f);
            NpcConfigHelper helper = new GameObject("helper").AddComponent<NpcConfigHelper>();
            // One frame lets the helper start after the camera tagged MainCamera exists.
            EngineLoop.Frame(0.1f);

            Quaternion facingZ = Quaternion.identity;
            // As the test uses it, the check takes a probe position, a rotation and the NPC
            // position. Facing +Z from z -10, a point at z 0 is in view, while points behind at z
            // -20 or 30 units to the side are not. Turned 90 degrees about Y, the view looks along
            // +X, so (20, 0, -10) is in view. Afterwards the real camera is back where it started.
            Assert.True(helper.CheckNpcInCameraArea(new Vector3(0f, 0f, -10f), facingZ, new Vector3(1f, 1f, 0f)));
            Assert.False(helper.CheckNpcInCameraArea(new Vector3(0f, 0f, -10f), facingZ, new Vector3(0f, 0f, -20f)));
            Assert.False(helper.CheckNpcInCameraArea(new Vector3(0f, 0f, -10f), facingZ, new Vector3(30f, 0f, 0f)));
            Assert.True(helper.CheckNpcInCameraArea(new Vector3(0f, 0f, -10f), Quaternion.Euler(0f, 90f, 0f), new Vector3(20f, 0f, -10f)));
            Assert.True(cameraObject.transform.position == new Vector3(5f, 5f, 5f));
        }

        private static ConfigData Config()
        {
            var config = new ConfigData();
            config.FlowData.Add(new ConfigData.FlowConfigData { ID = 1, Name = "login", TimeFilter = 0.1f, TimeLimit = 1f });
            config.SnapshotData.Add(new ConfigData.SnapshotConfigData
            {
                Name = "ui",
                Period = 1f,
                CheckerData = new[] { new ConfigData.CheckerConfigData { Type = "uidrawcall", Name = "drawcall", Limit = 1 } },
            });
            return config;
        }

        private static string[] Reports()
        {
            string folder = Application.persistentDataPath + "/CNS";
            return Directory.Exists(folder) ? Directory.GetFiles(folder, "Rt_*.xml") : new string[0];
        }

        [Fact]
        public void SnapshotsSampleDrawCallsEachPeriod()
        {
            TestEnv.Reset();
            ConfigData config = Config();
            var result = new ResultData();
            new GameObject("cns").AddComponent<SnapshotSample>().Initialize(config, result);
            GameObject drawCall = new GameObject("dc1");
            drawCall.AddComponent<UIDrawCall>();
            // Three half-second frames with one draw call give a reading of 1; after a second draw
            // call, two more frames give 2, which exceeds the limit of 1 and is flagged in the
            // report.
            TestEnv.Frames(3, 0.5f);
            new GameObject("dc2").AddComponent<UIDrawCall>();
            TestEnv.Frames(2, 0.5f);
            drawCall.SetActive(false);
            result.Output(config);

            string xml = File.ReadAllText(Reports().Single());
            Assert.Contains("<snapshot name=\"ui\">", xml);
            Assert.Contains("<check drawcall=\"1\"/>", xml);
            Assert.Contains("<check drawcall=\"2（错误，标准&lt;=1）\"/>", xml);
        }

        [Fact]
        public void ReportWritesFlowsDropsOldReportsAndClears()
        {
            TestEnv.Reset();
            string folder = Application.persistentDataPath + "/CNS";
            Directory.CreateDirectory(folder);
            // Twenty-one old reports are seeded here; after Output only the new report, named with
            // today's date, remains.
            for (int i = 0; i < 21; i++)
            {
                File.WriteAllText(folder + "/Rt_20200101_0000" + i.ToString("00") + ".xml", "<cns/>");
            }
            var tree = new CMTree<FlowSampleData>();
            // The root flow lasts 3 - 1 = 2 s, over the 1 s limit, and uses 30 - 10 = 20 memory.
            // The 0.05 s child is below the 0.1 s filter and is left out, while the 0.5 s child
            // described as load is written, so the report has two login elements.
            tree.FirstNode = new CMTree<FlowSampleData>.Node { Value = new FlowSampleData { ID = 1, BeginDescription = "start", BeginTime = 1f, EndTime = 3f, BeginMemory = 10, EndMemory = 30 } };
            tree.FirstNode.Child.Add(new CMTree<FlowSampleData>.Node { Value = new FlowSampleData { ID = 1, BeginTime = 1f, EndTime = 1.05f } });
            tree.FirstNode.Child.Add(new CMTree<FlowSampleData>.Node { Value = new FlowSampleData { ID = 1, EndDescription = "load", BeginTime = 1f, EndTime = 1.5f } });
            var result = new ResultData();
            result.Add(tree);
            result.Output(Config());

            string report = Reports().Single();
            Assert.Contains(DateTime.Now.ToString("yyyyMMdd"), report);
            string xml = File.ReadAllText(report);
            Assert.Contains("<flow name=\"login\">", xml);
            Assert.Contains("descripton=\"start\"\ncosttime=\"2.000（错误，标准&lt;=1）\"\ncostmemory=\"20\"", xml);
            Assert.Contains("descripton=\"load\"\ncosttime=\"0.500\"", xml);
            Assert.Equal(2, xml.Split("<login").Length - 1);

            File.Delete(report);
            // A second Output writes nothing, which shows that the first Output cleared the
            // collected flows.
            result.Output(Config());
            Assert.Empty(Reports());
        }

        [Fact]
        public void ScreenOverlayPrintsLogVersionsAndFrameRate()
        {
            TestEnv.Reset();
            var root = new GameObject("overlay");
            foreach (string child in new[] { "log", "static", "dynamic" })
            {
                new GameObject(child).transform.SetParent(root.transform);
                root.transform.Find(child).gameObject.AddComponent<UILabel>();
            }
            ScreenPrint print = root.AddComponent<ScreenPrint>();
            for (int i = 1; i <= 30; i++)
            {
                print.PrintLog("line " + i);
            }
            string[] lines = root.transform.Find("log").GetComponent<UILabel>().text.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(25, lines.Length);
            Assert.Equal("line 6", lines[0]);

            // Twenty frames of 0.05 s report a frame rate of 1 / 0.05 = 20.00, and the static
            // label shows the version and the device model.
            TestEnv.Frames(20, 0.05f);
            Assert.Contains("APP:1.2.3.4.1001", root.transform.Find("static").GetComponent<UILabel>().text);
            Assert.Contains(SystemInfo.deviceModel, root.transform.Find("static").GetComponent<UILabel>().text);
            Assert.Contains("FPS：20.00", root.transform.Find("dynamic").GetComponent<UILabel>().text);

            // Disabling the overlay hides it and clears the log label; PrintLog calls made
            // afterwards leave the label empty.
            print.Enable = false;
            Assert.False(root.activeSelf);
            Assert.Equal("", root.transform.Find("log").GetComponent<UILabel>().text);
            print.PrintLog("hidden");
            Assert.Equal("", root.transform.Find("log").GetComponent<UILabel>().text);
        }
    }
}
