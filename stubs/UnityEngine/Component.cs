// Stand-in for the Unity engine (UnityEngine): Component, Behaviour and MonoBehaviour.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject == null ? null : m_gameObject.transform; } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        internal override string GetName() { return m_gameObject == null ? base.GetName() : m_gameObject.name; }
        internal override void SetName(string value) { if (m_gameObject == null) { base.SetName(value); } else { m_gameObject.name = value; } }

        public T GetComponent<T>() where T : Component
        {
            return m_gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return m_gameObject.GetComponent(type);
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return m_gameObject.GetComponentsInChildren<T>();
        }

        internal void AttachTo(GameObject go)
        {
            m_gameObject = go;
            go.m_components.Add(this);
            Engine.OnComponentAdded(this);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: changing it sends no OnEnable or OnDisable, which Unity sends when a
        /// behaviour is enabled or disabled.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken;
        internal bool m_started;
    }
}
