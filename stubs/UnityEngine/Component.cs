// Stand-in for Unity's UnityEngine.Component, Behaviour and MonoBehaviour.
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }

        /// <summary>The name of the object the component is on.</summary>
        public override string name
        {
            get { return go == null ? base.name : go.name; }
            set
            {
                if (go == null)
                {
                    base.name = value;
                }
                else
                {
                    go.name = value;
                }
            }
        }
        public Transform transform { get { return go.transform; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(System.Type type) { return go.GetComponent(type); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                {
                    return;
                }
                _enabled = value;
                if (go != null && go.activeInHierarchy)
                {
                    if (value)
                    {
                        EngineLoop.ComponentActivated(this);
                    }
                    else
                    {
                        EngineLoop.ComponentDeactivated(this);
                    }
                }
            }
        }

        public bool isActiveAndEnabled { get { return _enabled && go != null && go.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineLoop.StartCoroutine(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            EngineLoop.StopCoroutine(routine);
        }
    }
}
