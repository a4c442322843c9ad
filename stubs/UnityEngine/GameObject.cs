// Stand-in for Unity's UnityEngine.GameObject: components, active state, layers, lookup by name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset;
        private bool _activeSelf = true;
        private Transform _transform;

        public int layer;
        public string tag = "Untagged";

        public GameObject(string name) : this(name, true, null)
        {
            EngineLoop.Register(this);
        }

        internal GameObject(string name, bool active, Transform parent)
        {
            this.name = name;
            _activeSelf = active;
            _transform = new Transform();
            Attach(_transform);
            if (parent != null)
            {
                _transform.SetParentRaw(parent);
                isAsset = parent.gameObject.isAsset;
            }
        }

        public Transform transform { get { return _transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return _activeSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !_activeSelf || isAsset)
                {
                    return false;
                }
                Transform p = _transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            _activeSelf = value;
            if (!wasActive && activeInHierarchy)
            {
                Activate();
            }
            else if (wasActive && !activeInHierarchy)
            {
                Deactivate();
            }
        }

        internal void Activate()
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (Component c in components.ToArray())
            {
                EngineLoop.ComponentActivated(c);
            }
            foreach (Transform child in _transform.Children())
            {
                child.gameObject.Activate();
            }
        }

        internal void Deactivate()
        {
            foreach (Component c in components.ToArray())
            {
                EngineLoop.ComponentDeactivated(c);
            }
            foreach (Transform child in _transform.Children())
            {
                if (child.gameObject.activeSelf)
                {
                    child.gameObject.Deactivate();
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.name = name;
            Attach(c);
            if (activeInHierarchy)
            {
                EngineLoop.ComponentActivated(c);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (!c.destroyed && type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components)
            {
                if (!c.destroyed && c is T)
                {
                    list.Add((T)(object)c);
                }
            }
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }

        private static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeSelf)
            {
                return;
            }
            list.AddRange(go.GetComponents<T>());
            foreach (Transform child in go._transform.Children())
            {
                Collect(child.gameObject, includeInactive, list);
            }
        }

        /// <summary>
        /// A message that no component handles is dropped silently here. Unity's SendMessage, by
        /// default, logs an error when there is no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour)
                {
                    EngineLoop.Send(c, methodName, value);
                }
            }
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        public static GameObject Find(string name)
        {
            foreach (GameObject root in EngineLoop.SceneObjects())
            {
                if (root.transform.parent != null || !root.activeInHierarchy)
                {
                    continue;
                }
                if (name.StartsWith("/"))
                {
                    name = name.Substring(1);
                }
                int slash = name.IndexOf('/');
                string first = slash < 0 ? name : name.Substring(0, slash);
                if (root.name == first)
                {
                    if (slash < 0)
                    {
                        return root;
                    }
                    Transform t = root.transform.Find(name.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy)
                    {
                        return t.gameObject;
                    }
                }
            }
            foreach (GameObject go in EngineLoop.SceneObjects())
            {
                if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }
    }
}
