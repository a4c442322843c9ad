/*
 * Collects flow trees and periodic snapshot samples in memory, then writes them all as one XML
 * report under the app's persistent data folder. Flow trees are grouped by the ID of their root
 * step, and snapshot samples by their name. Output turns each group into a flow or snapshot
 * element and walks each tree depth-first through FlowSampleData.Output. Afterwards it clears both
 * stores, even if writing failed, so each report holds only what was added since the previous
 * call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;

namespace Assets.Plugins.Common.CNS
{
    /// <summary>
    /// 结果数据
    /// </summary>
    public class ResultData
    {
        /// <summary>
        /// 流程追踪数据
        /// Key:流程ID，Value:获得结果的结果
        /// </summary>
        readonly DictionaryView<int, List<CMTree<FlowSampleData>>> _flowData = new DictionaryView<int, List<CMTree<FlowSampleData>>>();
        /// <summary>
        /// 定时抓拍数据
        /// </summary>
        readonly DictionaryView<string, List<SnapshotSampleData>> _snapshotData = new DictionaryView<string, List<SnapshotSampleData>>();

        /// <summary>
        /// 添加流跟踪数据
        /// </summary>
        public void Add(CMTree<FlowSampleData> flowTree)
        {
            // A tree without a root node is dropped, since it has no ID to group it by.
            CMTree<FlowSampleData>.Node root = flowTree.FirstNode;
            if (root == null)
                return;
            List<CMTree<FlowSampleData>> list;
            if (!_flowData.TryGetValue(root.Value.ID, out list))
            {
                list = new List<CMTree<FlowSampleData>>();
                _flowData.Add(root.Value.ID, list);
            }
            list.Add(flowTree);
        }
        /// <summary>
        /// 添加抓拍数据
        /// </summary>
        public void Add(ref SnapshotSampleData captureSampleData)
        {
            List<SnapshotSampleData> list;
            // Samples with the same Name share one list, kept in the order they were added.
            if (!_snapshotData.TryGetValue(captureSampleData.Name, out list))
            {
                list = new List<SnapshotSampleData>();
                _snapshotData.Add(captureSampleData.Name, list);
            }
            list.Add(captureSampleData);
        }

        /// <summary>
        /// 输出
        /// </summary>
        public void Output(ConfigData config)
        {
            // When nothing has been collected, no file is written at all, rather than an empty
            // report.
            if (_flowData.Count == 0 && _snapshotData.Count == 0)
                return;
            try
            {
                string path = UnityEngine.Application.persistentDataPath + "/CNS";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                string[] logs = Directory.GetFiles(path);
                // Pruning starts only once there are more than 20 files, and then it deletes every
                // file whose path lacks today's yyyyMMdd stamp, so today's files are all kept.
                if (logs.Length > 20)
                {
                    string time = System.DateTime.Now.ToString("yyyyMMdd");
                    for (int i = 0; i < logs.Length; ++i)
                    {
                        if (!logs[i].Contains(time))
                            File.Delete(logs[i]);
                    }
                }

                SecurityElement result = new SecurityElement("cns");

                #region Flow Output
                foreach (var i in _flowData)
                {
                    ConfigData.FlowConfigData fcfg = config.GetFlowConfigData(i.Key);
                    // A flow ID with no config is logged and its whole group is skipped.
                    if (fcfg == null)
                    {
                        Log.LogE("Result.Output : not found flow config - {0}", i.Key);
                        continue;
                    }
                    // The flow element is added even when every tree under it is later filtered
                    // out, which leaves an empty group.
                    SecurityElement fElement = new SecurityElement("flow");
                    fElement.AddAttribute("name", fcfg.Name);
                    result.AddChild(fElement);
                    List<CMTree<FlowSampleData>> flows = i.Value;
                    for (int j = 0; j < flows.Count; ++j)
                    {
                        CMTree<FlowSampleData> f = flows[j];
                        if (f == null || f.FirstNode == null)
                            continue;
                        OutputFlowTree(fElement, flows[j], config);
                    }
                }
                #endregion

                #region Snapshot Output
                foreach (var i in _snapshotData)
                {
                    SecurityElement snElement = new SecurityElement("snapshot");
                    snElement.AddAttribute("name", i.Key);
                    result.AddChild(snElement);
                    List<SnapshotSampleData> snapshots = i.Value;
                    for (int j = 0; j < snapshots.Count; ++j)
                    {
                        snapshots[j].Output(snElement);
                    }
                }
                #endregion

                // The file is named Rt_ plus the local time to the second, so two outputs within
                // the same second write the same path.
                File.WriteAllText(string.Format("{0}/{1}.xml", path, "Rt_" + System.DateTime.Now.ToString("yyyyMMdd_HHmmss")), result.ToString());
            }
            catch (Exception e)
            {
                // Errors from creating the folder, pruning or writing are only logged; the
                // collected data is still cleared below.
                UnityEngine.Debug.Log(e);
            }
            _flowData.Clear();
            _snapshotData.Clear();
        }

        #region Flow Data Output
        void OutputFlowTree(SecurityElement parent, CMTree<FlowSampleData> flowTree, ConfigData config)
        {
            if (parent == null || flowTree == null || config == null)
                return;
            CMTree<FlowSampleData>.Node root = flowTree.FirstNode;
            if (root == null)
                return;
            OutputData(parent, root, config);
        }

        void OutputData(SecurityElement parent, CMTree<FlowSampleData>.Node node, ConfigData config)
        {
            //当前节点
            SecurityElement current = node.Value.Output(parent, config);
            // A null result, from a missing config or a step filtered as too fast, also skips all
            // of this node's children.
            if (current == null)
                return;
            for (int i = 0; i < node.Child.Count; ++i)
            {
                //递归子节点
                OutputData(current, node.Child[i], config);
            }
        }
        #endregion
    }
}
