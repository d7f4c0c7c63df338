// Stand-in for the Unity engine (UnityEngine): Object with Unity's null semantics, Destroy and Instantiate.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string m_name = string.Empty;
        internal bool m_destroyed;
        internal bool m_destroyPending;

        public string name
        {
            get { return GetName(); }
            set { SetName(value ?? string.Empty); }
        }

        internal virtual string GetName() { return m_name; }
        internal virtual void SetName(string value) { m_name = value; }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.m_destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a);
            bool bn = IsNull(b);
            if (an || bn)
            {
                return an && bn;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public override bool Equals(object other)
        {
            if (other is Object o)
            {
                return this == o;
            }
            return other == null && m_destroyed;
        }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        // Marks the object; it is removed at the end of the current frame.
        public static void Destroy(Object obj)
        {
            if (IsNull(obj) || obj.m_destroyPending)
            {
                return;
            }
            obj.m_destroyPending = true;
            Engine.PendingDestroys.Add(obj);
        }

        public static Object Instantiate(Object original)
        {
            if (IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            if (original is GameObject go)
            {
                return Cloner.Clone(go);
            }
            if (original is Component c)
            {
                return Cloner.Clone(c.gameObject).GetComponent(c.GetType());
            }
            // Objects that are neither a GameObject nor a Component are copied field by field and
            // keep the original's name, whereas Unity names every instantiated copy with "(Clone)"
            // appended.
            Object copy = (Object)CloneShallow(original);
            copy.m_destroyPending = false;
            return copy;
        }

        static readonly MethodInfo s_memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static object CloneShallow(object o)
        {
            return s_memberwiseClone.Invoke(o, null);
        }
    }

    // Deep copy of a GameObject tree: fields are copied shallowly, with references to objects of the
    // original tree remapped to their copies.
    static class Cloner
    {
        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(original, null, map);
            foreach (Object o in map.Values)
            {
                if (o is Component c && !(c is Transform))
                {
                    RemapFields(c, map);
                }
            }
            copy.name = original.name + "(Clone)";
            Engine.AwakeTree(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject dst = new GameObject(src.name, src.m_placeholder, true);
            map[src] = dst;
            map[src.transform] = dst.transform;
            dst.SetActiveSilently(src.activeSelf);
            dst.layer = src.layer;
            dst.tag = src.tag;
            dst.m_placeholderBase = src.m_placeholderBase;
            Transform st = src.transform;
            Transform dt = dst.transform;
            if (parent != null)
            {
                dt.AttachRaw(parent);
            }
            dt.SetLocalRaw(st.localPosition, st.localRotation, st.localScale);
            dt.m_layoutFree = st.m_layoutFree;
            foreach (Component c in src.m_components)
            {
                if (c is Transform || c.m_destroyed)
                {
                    continue;
                }
                // MemberwiseClone copies every field, including private and unserialized ones.
                // Unity's Instantiate copies only serialized fields and leaves the rest at their
                // initial values.
                Component cc = (Component)Object.CloneShallow(c);
                cc.m_destroyPending = false;
                if (cc is MonoBehaviour mb)
                {
                    mb.m_awoken = false;
                    mb.m_started = false;
                }
                cc.AttachTo(dst);
                map[c] = cc;
            }
            for (int i = 0; i < st.childCount; i++)
            {
                CopyTree(st.GetChildRaw(i).gameObject, dt, map);
            }
            return dst;
        }

        static void RemapFields(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.Name == "m_gameObject")
                    {
                        continue;
                    }
                    // Only fields typed as an Object are remapped, so references held in arrays or
                    // lists still point into the original tree. Unity remaps those as well.
                    if (typeof(Object).IsAssignableFrom(f.FieldType))
                    {
                        Object v = f.GetValue(c) as Object;
                        if (!ReferenceEquals(v, null) && map.TryGetValue(v, out Object mapped))
                        {
                            f.SetValue(c, mapped);
                        }
                    }
                }
            }
        }
    }
}
