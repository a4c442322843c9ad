// Stand-in for the Unity player loop: the one loop that the Player and the tests step frame by frame.
// Awake/OnEnable on activation, Start before the first Update, Update, coroutines, LateUpdate,
// end-of-frame coroutines, then delayed destroys (OnDisable, OnDestroy). Messages are found by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private class State
        {
            public bool awoken;
            public bool started;
        }

        private static readonly List<GameObject> _objects = new List<GameObject>();
        private static readonly Dictionary<Component, State> _states = new Dictionary<Component, State>();
        private static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        private static readonly List<KeyValuePair<Object, float>> _toDestroy = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<string, MethodInfo> _methods = new Dictionary<string, MethodInfo>();

        /// <summary>Clears the scene, the clock and the input, as a fresh start of the player.</summary>
        public static void Reset()
        {
            _objects.Clear();
            _states.Clear();
            _coroutines.Clear();
            _toDestroy.Clear();
            Time.Reset();
            Application.isQuitting = false;
        }

        internal static void Register(GameObject go)
        {
            if (!go.isAsset && !_objects.Contains(go))
            {
                _objects.Add(go);
            }
        }

        /// <summary>Every object of the scene: each root and its descendants.</summary>
        internal static List<GameObject> SceneObjects()
        {
            _objects.RemoveAll(o => o.destroyed);
            var all = new List<GameObject>();
            foreach (GameObject go in _objects)
            {
                if (go.transform.parent == null)
                {
                    AddTree(go, all);
                }
            }
            return all;
        }

        private static void AddTree(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform.Children())
            {
                AddTree(child.gameObject, all);
            }
        }

        /// <summary>Runs one frame of deltaTime seconds.</summary>
        public static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            List<Component> live = LiveBehaviours();
            foreach (Component c in live)
            {
                State s;
                if (_states.TryGetValue(c, out s) && !s.started && IsLive(c))
                {
                    s.started = true;
                    Send(c, "Start", null);
                }
            }
            foreach (Component c in live)
            {
                if (IsLive(c))
                {
                    Send(c, "Update", null);
                }
            }
            StepCoroutines(false);
            foreach (Component c in LiveBehaviours())
            {
                if (IsLive(c) && _states[c].started)
                {
                    Send(c, "LateUpdate", null);
                }
            }
            foreach (GameObject go in SceneObjects())
            {
                Camera camera = go.GetComponent<Camera>();
                if (camera != null && camera.isActiveAndEnabled)
                {
                    SendToAll(go, "OnPreRender");
                    SendToAll(go, "OnPostRender");
                }
            }
            StepCoroutines(true);
            // Delayed destroys are carried out here, after the render messages and the
            // end-of-frame coroutines. Unity instead carries out Destroy after the current update
            // loop and always before rendering.
            DestroyDue();
        }

        private static void SendToAll(GameObject go, string message)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour && IsLive(c))
                {
                    Send(c, message, null);
                }
            }
        }

        private static List<Component> LiveBehaviours()
        {
            var list = new List<Component>();
            foreach (GameObject go in SceneObjects())
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component c in go.components)
                    {
                        if (c is MonoBehaviour && IsLive(c))
                        {
                            list.Add(c);
                        }
                    }
                }
            }
            return list;
        }

        private static bool IsLive(Component c)
        {
            return !c.destroyed && !_toDestroy.Exists(p => ReferenceEquals(p.Key, c) && p.Value <= Time.time) && c.go != null && c.go.activeInHierarchy && (!(c is Behaviour) || ((Behaviour)c).enabled)
                && _states.ContainsKey(c);
        }

        internal static void ComponentActivated(Component c)
        {
            if (!(c is MonoBehaviour) || c.destroyed)
            {
                return;
            }
            State s;
            if (!_states.TryGetValue(c, out s))
            {
                s = new State();
                _states[c] = s;
            }
            if (!s.awoken)
            {
                s.awoken = true;
                Send(c, "Awake", null);
            }
            if (((Behaviour)c).enabled && c.go.activeInHierarchy && !c.destroyed)
            {
                Send(c, "OnEnable", null);
            }
        }

        internal static void ComponentDeactivated(Component c)
        {
            State s;
            if (c is MonoBehaviour && _states.TryGetValue(c, out s) && s.awoken)
            {
                Send(c, "OnDisable", null);
            }
            if (c is MonoBehaviour && !((Behaviour)c).isActiveAndEnabled)
            {
                StopCoroutines((MonoBehaviour)c);
            }
        }

        /// <summary>Calls the method of that name on the component, private or not, if it has one.</summary>
        public static bool Send(Component c, string method, object arg)
        {
            Type type = c.GetType();
            string key = type.FullName + ":" + method + ":" + (arg != null);
            MethodInfo m;
            if (!_methods.TryGetValue(key, out m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                {
                    foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (candidate.Name == method && candidate.GetParameters().Length <= 1)
                        {
                            if (m == null || (candidate.GetParameters().Length == 1) == (arg != null))
                            {
                                m = candidate;
                            }
                        }
                    }
                }
                _methods[key] = m;
            }
            if (m == null)
            {
                return false;
            }
            object result = m.Invoke(c, m.GetParameters().Length == 1 ? new object[] { arg } : null);
            // Any message that returns an IEnumerator starts a coroutine here, Update and
            // LateUpdate included. Unity runs such messages as Start as coroutines but reports an
            // error when Update is one.
            if (result is IEnumerator && c is MonoBehaviour)
            {
                StartCoroutine((MonoBehaviour)c, (IEnumerator)result);
            }
            return true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine(owner, routine);
            _coroutines.Add(co);
            co.Step(Time.time, false);
            return co;
        }

        internal static void StopCoroutine(Coroutine co)
        {
            if (co != null)
            {
                co.done = true;
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in _coroutines)
            {
                if (co.owner == owner)
                {
                    co.done = true;
                }
            }
        }

        private static void StepCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in _coroutines.ToArray())
            {
                if (!co.done && (co.owner == null || co.owner.destroyed || !co.owner.gameObject.activeInHierarchy))
                {
                    co.done = true;
                }
                if (!co.done && co.waitsForEndOfFrame == endOfFrame && (endOfFrame || co.startFrame < Time.frameCount))
                {
                    co.Step(Time.time, true);
                }
            }
            _coroutines.RemoveAll(c => c.done);
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (obj != null)
            {
                _toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
            }
        }

        private static void DestroyDue()
        {
            foreach (KeyValuePair<Object, float> pair in _toDestroy.ToArray())
            {
                if (pair.Value <= Time.time + 1E-5f)
                {
                    _toDestroy.Remove(pair);
                    DestroyNow(pair.Key);
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go == null)
            {
                if (!(obj is Component c))
                {
                    // An asset such as a mesh.
                    obj.destroyed = true;
                    return;
                }
                // Destroying a Transform is silently ignored here. Unity also refuses it, but logs
                // an error.
                if (c is Transform)
                {
                    return;
                }
                if (c.go.activeInHierarchy && (!(c is Behaviour) || ((Behaviour)c).enabled))
                {
                    ComponentDeactivated(c);
                }
                if (_states.ContainsKey(c))
                {
                    Send(c, "OnDestroy", null);
                    _states.Remove(c);
                }
                c.destroyed = true;
                c.go.components.Remove(c);
                return;
            }
            if (go.activeInHierarchy)
            {
                go.Deactivate();
            }
            DestroyTree(go);
            go.transform.SetParentRaw(null);
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (_states.ContainsKey(c))
                {
                    Send(c, "OnDestroy", null);
                    _states.Remove(c);
                }
                c.destroyed = true;
            }
            foreach (Transform child in go.transform.Children())
            {
                DestroyTree(child.gameObject);
            }
            go.destroyed = true;
        }
    }
}
