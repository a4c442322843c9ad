/*
 * Drives an on-screen debug overlay made of three labels. One shows a rolling log of the latest 25
 * messages, one a static line of version and device info, and one a dynamic line of frame rate,
 * Mono memory, and the externally set Lua info, device level and GPU name. Awake must run first,
 * because every member uses the game object, labels or buffer it looks up. Turning Enable off
 * hides the overlay and wipes all text, so the static line is rebuilt on the next Update.
 */
using UnityEngine;
using System.Text;

namespace Assets.Plugins.Common.CNS.Information
{
    /// <summary>
    /// 替换掉以前调试菜单里实现的输出调试信息
    /// </summary>
    public class ScreenPrint : MonoBehaviour
    {
        /// <summary>
        /// Multiplying a byte count by this gives megabytes.
        /// </summary>
        private const float B2M = 1.0f / (1024.0f * 1024.0f);
        private GameObject _go;
        private UILabel _logLabel;
        private CircleBuffer<string> _log;
        private UILabel _staticLabel;
        private UILabel _dynamicLabel;
        private int _fpsFrames;
        private float _fpsLastTime;
        private float _fps;
        private string _luaInfo;
        private uint _deviceLevel;
        public string _gpuName;

        public bool Enable
        {
            get { return _go.activeSelf; }
            set
            {
                _go.SetActive(value);
                if (!value)
                {
                    _log.Clear();
                    _logLabel.text = string.Empty;
                    _staticLabel.text = string.Empty;
                    _dynamicLabel.text = string.Empty;
                }
            }
        }

        public string LuaInfo
        {
            set { _luaInfo = value; }
        }

        /// <summary>
        /// DeviceLevel
        /// </summary>
        public uint DeviceLevel
        {
            set { _deviceLevel = value; }
        }

        /// <summary>
        /// 打印日志
        /// </summary>
        public void PrintLog(string str)
        {
            if (string.IsNullOrEmpty(str) || !Enable)
                return;
            // Once the buffer holds the 25 entries set in Awake, Pop runs before Push, so only the
            // most recent messages are kept.
            if (_log.Full)
                _log.Pop();
            _log.Push(str);

            StringBuilder sb = StringBuilderOperator.Formatter;
            // The whole label text is rebuilt from the buffer on every message.
            for (int i = 0; i < _log.Count; ++i)
            {
                sb.AppendLine(_log[i]);
            }
            _logLabel.text = sb.ToString();
        }

        private void Awake()
        {
            _go = gameObject;
            Transform trans = transform;
            _logLabel = trans.ExtGetComponent<UILabel>("log");
            _log = new CircleBuffer<string>(25);
            _staticLabel = trans.ExtGetComponent<UILabel>("static");
            _dynamicLabel = trans.ExtGetComponent<UILabel>("dynamic");
        }

        private void Update()
        {
            _fpsFrames++;
            var time = Time.realtimeSinceStartup;
            // For example, 30 frames counted over 0.6 s of real time give 50 FPS;
            // realtimeSinceStartup keeps this independent of timeScale.
            if (time - _fpsLastTime > 0.5f)
            {
                _fps = _fpsFrames / (time - _fpsLastTime);
                _fpsFrames = 0;
                _fpsLastTime = time;
            }
            // The static line is filled only while empty, which means once per enable.
            if (string.IsNullOrEmpty(_staticLabel.text))
                _staticLabel.text = string.Format("版本信息 APP:{0}.{2}, 资源:{1}, 机型:{3}, 名称:{4}",
                    VersionInfo.GetAppVersion(), VersionInfo.PkgBaseVersion, VersionInfo.GetBuildNumInApp(), SystemInfo.deviceModel, SystemInfo.deviceName);
            // _fpsFrames is zero only right after a refresh, so the dynamic line is reformatted
            // about twice a second instead of every frame.
            if (_fpsFrames == 0)
                _dynamicLabel.text = string.Format("Q: {4} FPS：{0:f2} Mono：{1:f2}/{2:f2} {3} GPU: {5}", _fps, Profiler.GetMonoUsedSize() * B2M, Profiler.GetMonoHeapSize() * B2M, _luaInfo, _deviceLevel, _gpuName);
        }
    }

}
