/*
 * Holds one timed, memory-measured step of a tracked flow and turns it into an XML element under a
 * parent element. The flow's config supplies the element name, drops the step when it ran too fast
 * and marks it when it ran too long. Returning null lets the caller skip this step and everything
 * nested under it.
 */
using System.Security;
using UnityEngine;

namespace Assets.Plugins.Common.CNS
{
    /// <summary>
    /// 流程采样数据
    /// </summary>
    public struct FlowSampleData
    {
        /// <summary>
        /// 流程ID
        /// </summary>
        public int ID;
        public string BeginDescription;
        public string EndDescription;
        public float BeginTime;
        public float EndTime;
        public long BeginMemory;
        public long EndMemory;

        /// <summary>
        /// 是否已结束
        /// </summary>
        public bool IsEnd
        {
            // An EndTime of zero, within float tolerance, means the end was never recorded, so an
            // end stamped at exactly time 0 would also read as not ended.
            get { return !Mathf.Approximately(EndTime, 0.0f); }
        }

        /// <summary>
        /// 输出
        /// </summary>
        public SecurityElement Output(SecurityElement parentElement, ConfigData config)
        {
            ConfigData.FlowConfigData fcfg = config.GetFlowConfigData(ID);
            if (fcfg == null)
            {
                Log.LogE("FlowSampleData.Output : not found config - {0}", ID);
                return null;
            }
            float costTime = EndTime - BeginTime;
            // With TimeFilter 0.1, a step costing 0.05 s returns null and emits nothing; a filter
            // of 0 or less turns this check off.
            if (fcfg.TimeFilter > 0.0f && costTime <= fcfg.TimeFilter)
                return null;
            SecurityElement e = new SecurityElement(fcfg.Name);
            // When both descriptions are set the text is "begin end"; when one is set it is that
            // one; when neither is set the attribute is empty.
            string text = string.IsNullOrEmpty(BeginDescription) ? EndDescription : BeginDescription;
            if (!string.IsNullOrEmpty(BeginDescription) && !string.IsNullOrEmpty(EndDescription))
                text = string.Format("{0} {1}", BeginDescription, EndDescription);
            e.AddAttribute("descripton", string.IsNullOrEmpty(text) ? string.Empty : text);
            // SecurityElement rejects a raw '<' in attribute values, hence the pre-escaped "&lt;".
            // E.g. 1.2345 s against limit 1 gives "1.235（错误，标准&lt;=1）".
            if (fcfg.TimeLimit > 0.0f && costTime > fcfg.TimeLimit)
                text = string.Format("{0:N3}（错误，标准&lt;={1}）", costTime, fcfg.TimeLimit);
            else
                text = string.Format("{0:N3}", costTime);
            e.AddAttribute("costtime", text);
            // This is the difference of the two memory readings, and it is negative when memory
            // dropped during the step.
            e.AddAttribute("costmemory", (EndMemory - BeginMemory).ToString());
            parentElement.AddChild(e);
            return e;
        }
    }
}
