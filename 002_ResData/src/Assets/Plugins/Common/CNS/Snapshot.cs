/*
 * Takes periodic snapshots through three pieces. SnapshotSample builds one Snapshot per configured
 * entry, and on each frame its Update lets every Snapshot count down its period. When a period
 * elapses, the Snapshot runs each of its checkers, packs their name/value pairs into a
 * SnapshotSampleData and passes it to the shared ResultData. ResultData later writes each sample
 * as a check element with one attribute per checker.
 */
using System;
using System.Collections.Generic;
using System.Security;
using UnityEngine;
using Assets.Plugins.Common.CNS.Snapshots;

namespace Assets.Plugins.Common.CNS
{
    /// <summary>
    /// 抓拍样本数据
    /// </summary>
    public struct SnapshotSampleData
    {
        /// <summary>
        /// 抓拍名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 检测数据
        /// </summary>
        public KeyValuePair<string, string>[] CheckData;

        /// <summary>
        /// 输出
        /// </summary>
        public void Output(SecurityElement parentElement)
        {
            // A sample with no checks writes nothing, rather than an empty element.
            if (parentElement == null || CheckData == null || CheckData.Length == 0)
                return;
            SecurityElement e = new SecurityElement("check");
            for (int i = 0; i < CheckData.Length; ++i)
            {
                e.AddAttribute(CheckData[i].Key, CheckData[i].Value);
            }
            parentElement.AddChild(e);
        }
    }

    /// <summary>
    /// 周期性抓拍
    /// </summary>
    public class Snapshot
    {
        private ConfigData.SnapshotConfigData _config;
        private float _remainTime;
        private SnapshotChecker[] _checker;

        /// <summary>
        /// Returns false as soon as a checker type is unknown, leaving the rest of _checker
        /// unfilled, so the caller must discard such a Snapshot.
        /// </summary>
        public bool Create(ConfigData.SnapshotConfigData config)
        {
            _config = config;
            _remainTime = config.Period;
            _checker = new SnapshotChecker[config.CheckerData.Length];
            for (int i = 0; i < config.CheckerData.Length; ++i)
            {
                SnapshotChecker checker = SnapshotCheckerFactory.CreateChecker(config.CheckerData[i].Type);
                if (checker == null)
                    return false;
                checker.Create(config.CheckerData[i].Name, config.CheckerData[i].Limit);
                _checker[i] = checker;
            }
            return true;
        }

		public void Done(ResultData result)
        {
            _remainTime -= UnityEngine.Time.deltaTime;
            //抓拍时间间隔未到
            if (_remainTime > 0.0f)
                return;
            // Adding the period instead of resetting to it carries any overshoot forward: with a
            // period of 1 and 0.3 s frames, the count goes 1, 0.7, 0.4, 0.1, -0.2, fires, and
            // resumes at 0.8.
            _remainTime += _config.Period;
            SnapshotSampleData sample;
            sample.Name = _config.Name;
            // The checks keep the order of the configured checkers.
            sample.CheckData = new KeyValuePair<string, string>[_checker.Length];
            for(int i = 0; i < _checker.Length; ++i)
            {
                string k, v;
                _checker[i].Done(out k, out v);
                sample.CheckData[i] = new KeyValuePair<string, string>(k, v);
            }
            result.Add(ref sample);
        }
    }

    /// <summary>
    /// 周期性的抓拍取样
    /// </summary>
    public class SnapshotSample : MonoBehaviour
    {
        private ResultData _result;
        /// <summary>
        /// 抓拍
        /// </summary>
        private readonly ListView<Snapshot> _snapshot = new ListView<Snapshot>();

        public void Initialize(ConfigData config, ResultData result)
        {
            _result = result;
            ListView<ConfigData.SnapshotConfigData> sConfig = config.SnapshotData;
            for (int i = 0; i < sConfig.Count; ++i)
            {
                Snapshot snapshot = new Snapshot();
                // Snapshots that failed to build are left out, so Update never runs a partly
                // filled checker array.
                if (!snapshot.Create(sConfig[i]))
                    continue;
                _snapshot.Add(snapshot);
            }
        }

        /// <summary>
        /// Until Initialize is called the list is empty, so Update does nothing.
        /// </summary>
        private void Update()
        {
            for (int i = 0; i < _snapshot.Count; ++i)
            {
                _snapshot[i].Done(_result);
            }
        }
    }
}
