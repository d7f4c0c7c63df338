// Stand-in for the Unity engine (UnityEngine): Transform with a parent/child tree and full TRS world transforms.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Transform : Component
    {
        Vector3 m_localPosition = Vector3.zero;
        Quaternion m_localRotation = Quaternion.identity;
        Vector3 m_localScale = Vector3.one;
        Transform m_parent;
        readonly List<Transform> m_children = new List<Transform>();
        // True while a grown placeholder's position is still the engine's choice.
        internal bool m_layoutFree;

        internal Transform() { }

        public Vector3 localPosition
        {
            get { return m_localPosition; }
            set { m_localPosition = value; m_layoutFree = false; }
        }

        public Quaternion localRotation
        {
            get { return m_localRotation; }
            set { m_localRotation = value; }
        }

        public Vector3 localScale
        {
            get { return m_localScale; }
            set { m_localScale = value; }
        }

        public Vector3 position
        {
            get { return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
            set { localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
            set { m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
        }

        public Vector3 lossyScale
        {
            // Multiplies scales axis by axis and ignores rotation between levels. Unity derives
            // lossyScale from the world matrix, so the results differ when a rotated child sits
            // under a non-uniformly scaled parent.
            get { return m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); }
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = m_localPosition + m_localRotation * Vector3.Scale(m_localScale, p);
            return m_parent == null ? local : m_parent.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 q = m_parent == null ? p : m_parent.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(m_localRotation) * (q - m_localPosition);
            return new Vector3(Div(v.x, m_localScale.x), Div(v.y, m_localScale.y), Div(v.z, m_localScale.z));
        }

        static float Div(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }

        // Rotates by euler angles (degrees) about the local axes.
        public void Rotate(Vector3 eulerAngles)
        {
            m_localRotation = m_localRotation * Quaternion.Euler(eulerAngles);
        }

        // Rotates about a world axis through a world point.
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public Transform parent
        {
            get { return m_parent; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == this || (newParent != null && newParent.IsChildOf(this)))
            {
                return;
            }
            bool free = m_layoutFree;
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            AttachRaw(newParent);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
                m_localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            m_layoutFree = free;
        }

        bool IsChildOf(Transform other)
        {
            for (Transform t = this; t != null; t = t.m_parent)
            {
                if (t == other)
                {
                    return true;
                }
            }
            return false;
        }

        internal void AttachRaw(Transform newParent)
        {
            if (m_parent != null)
            {
                m_parent.m_children.Remove(this);
            }
            m_parent = newParent;
            if (newParent != null)
            {
                newParent.m_children.Add(this);
            }
        }

        internal void SetLocalRaw(Vector3 pos, Quaternion rot, Vector3 scale)
        {
            m_localPosition = pos;
            m_localRotation = rot;
            m_localScale = scale;
        }

        public int childCount { get { return m_children.Count; } }

        internal Transform GetChildRaw(int index)
        {
            return m_children[index];
        }

        // On a placeholder, asking for a child that is not there makes it (and those before it).
        public Transform GetChild(int index)
        {
            if (gameObject.m_placeholder && index >= 0)
            {
                while (m_children.Count <= index)
                {
                    Placeholders.GrowChild(this, m_children.Count.ToString());
                }
            }
            // An out-of-range index on an ordinary object throws the list's
            // ArgumentOutOfRangeException, where Unity throws a UnityException saying the child is
            // out of bounds.
            return m_children[index];
        }

        public Transform Find(string name)
        {
            return FindOrGrow(name);
        }

        public Transform FindChild(string name)
        {
            return FindOrGrow(name);
        }

        Transform FindOrGrow(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = t.FindDirect(part);
                if (next == null)
                {
                    if (!t.gameObject.m_placeholder)
                    {
                        return null;
                    }
                    // Unity's Find gives null for a missing name. Here a placeholder parent
                    // instead grows a child with that name and the walk goes on.
                    next = Placeholders.GrowChild(t, part).transform;
                }
                t = next;
            }
            return t;
        }

        internal Transform FindRaw(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.FindDirect(part);
                if (t == null)
                {
                    return null;
                }
            }
            return t;
        }

        Transform FindDirect(string name)
        {
            foreach (Transform c in m_children)
            {
                if (!c.m_destroyed && c.gameObject.name == name)
                {
                    return c;
                }
            }
            return null;
        }

        internal void CopyChildrenTo(List<Transform> into)
        {
            into.AddRange(m_children);
        }
    }
}
