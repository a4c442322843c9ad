/*
 * Collection configuration holding flow entries and snapshot entries, with flows looked up by ID.
 */
namespace Assets.Plugins.Common.CNS
{
    /// <summary>
    /// CNS 采集配置：流程与快照
    /// </summary>
    public class ConfigData
    {
        public class FlowConfigData
        {
            public int ID;
            public string Name;
            /// <summary>耗时不超过它的流程不输出（秒，0 不过滤）</summary>
            public float TimeFilter;
            /// <summary>耗时超过它标为错误（秒，0 不限）</summary>
            public float TimeLimit;
        }

        /// <summary>
        /// One checker in a snapshot: a type string, a name string and an integer limit.
        /// </summary>
        public class CheckerConfigData
        {
            public string Type;
            public string Name;
            public int Limit;
        }

        /// <summary>
        /// A named snapshot that is sampled every Period and has its own array of checkers.
        /// </summary>
        public class SnapshotConfigData
        {
            public string Name;
            /// <summary>采样周期（秒）</summary>
            public float Period;
            public CheckerConfigData[] CheckerData;
        }

        public ListView<FlowConfigData> FlowData = new ListView<FlowConfigData>();

        public ListView<SnapshotConfigData> SnapshotData = new ListView<SnapshotConfigData>();

        public FlowConfigData GetFlowConfigData(int id)
        {
            // Returns the first flow with a matching ID, or null when none matches. With duplicate
            // IDs, the earlier entry hides the later ones.
            return FlowData.Find(f => f.ID == id);
        }
    }
}
