/*
 * Keeps tests apart even though engine statics and singletons are process-wide. The static
 * constructor sends the persistent and cache paths to a per-process temp folder and copies every
 * Debug message into Logs. Reset clears the loop, logs, log level, data folder and singleton
 * instances, so it goes first in each test. The other helpers drive frames, touches and clicks,
 * and read back labels, logs and positions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Assets.Plugins.Common;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>
    /// The engine's statics and the singletons are process-wide: each test starts from here.
    /// </summary>
    public static class TestEnv
    {
        /// <summary>
        /// The process id in the folder name keeps separate test processes from sharing one data
        /// folder.
        /// </summary>
        public static readonly string Persistent = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
        public static readonly List<string> Logs = new List<string>();

        static TestEnv()
        {
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Persistent);
            Environment.SetEnvironmentVariable("UNITY_TEMPORARY_CACHE_PATH", Path.Combine(Persistent, "tmp"));
            // A static constructor runs once per process, so this handler is added only once; each
            // entry reads "type: text".
            Debug.logMessageReceived += (type, text) => Logs.Add(type + ": " + text);
        }

        /// <summary>A fresh scene, clock, log and data folder (unless kept, as for a second start), and every singleton dropped.</summary>
        public static void Reset(bool keepData = false)
        {
            EngineLoop.Reset();
            Logs.Clear();
            Log.LogLevel = Log.Type.Default;
            // With keepData the earlier files stay for a second start; either way the folder
            // exists after the next line.
            if (Directory.Exists(Persistent) && !keepData)
            {
                Directory.Delete(Persistent, true);
            }
            Directory.CreateDirectory(Persistent);
            // Any type in the singleton base's assembly whose base chain holds a closed
            // Singleton<X> or MonoSingleton<X> has that base's private static s_instance set to
            // null; open generic bases are skipped by ContainsGenericParameters.
            foreach (Type t in typeof(Singleton<>).Assembly.GetTypes())
            {
                for (Type b = t.BaseType; b != null; b = b.BaseType)
                {
                    if (b.IsGenericType && !b.ContainsGenericParameters
                        && (b.GetGenericTypeDefinition() == typeof(Singleton<>) || b.GetGenericTypeDefinition() == typeof(MonoSingleton<>)))
                    {
                        b.GetField("s_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// At the default step, Frames(30) moves the clock about one second.
        /// </summary>
        public static void Frames(int count, float delta = 1f / 30f)
        {
            for (int i = 0; i < count; i++)
            {
                EngineLoop.Frame(delta);
            }
        }

        /// <summary>The texts of the active labels now on screen.</summary>
        public static List<string> Screen()
        {
            var texts = new List<string>();
            foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
            {
                if (label.isActiveAndEnabled)
                {
                    texts.Add(label.text);
                }
            }
            return texts;
        }

        /// <summary>The device reports these fingers (ids 0, 1, …) in this phase, then a frame runs.</summary>
        public static void Touch(TouchPhase phase, params Vector2[] positions)
        {
            var touches = new UnityEngine.Touch[positions.Length];
            for (int i = 0; i < positions.Length; i++)
            {
                // A finger's id is its position in the argument list.
                touches[i] = new UnityEngine.Touch { fingerId = i, position = positions[i], phase = phase };
            }
            Input.SetTouches(touches);
            EngineLoop.Frame(1f / 30f);
        }

        /// <summary>Clicks a button as NGUI's camera does.</summary>
        public static void Click(GameObject button)
        {
            button.SendMessage("OnClick");
        }

        public static bool Near(Vector3 a, Vector3 b)
        {
            return Vector3.Distance(a, b) < 1E-3f;
        }

        public static bool Logged(string part)
        {
            // A plain substring test over "type: text", so part can also match the message type.
            return Logs.Exists(l => l.Contains(part));
        }

        /// <summary>Writes a file in the XOR-by-(length+index) form that VersionInfo reads.</summary>
        public static void WriteScrambled(string path, string text)
        {
            byte[] data = System.Text.Encoding.UTF8.GetBytes(text);
            for (int i = 0; i < data.Length; i++)
            {
                // Example: for a 2-byte text, byte 0 is XORed with 2 and byte 1 with 3. Length
                // counts UTF-8 bytes, not characters.
                data[i] = unchecked((byte)(data[i] ^ (data.Length + i)));
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, data);
        }
    }
}
