// Stand-in for the Unity engine (UnityEngine): GameObject, LayerMask, and the placeholder objects that stand for missing prefabs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        readonly Transform m_transform;
        bool m_activeSelf = true;
        internal bool m_live;
        // A placeholder (a missing prefab or a copy of one) grows the children and components asked of it.
        internal bool m_placeholder;
        internal string m_placeholderBase;
        internal int m_cell = -1;

        public int layer;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false, true) { }

        internal GameObject(string name, bool placeholder, bool live)
        {
            this.name = name;
            m_placeholder = placeholder;
            m_placeholderBase = name;
            m_transform = new Transform();
            m_transform.AttachTo(this);
            if (live)
            {
                Engine.Register(this);
            }
        }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public bool activeSelf { get { return m_activeSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_transform; t != null; t = t.parent)
                {
                    if (!t.gameObject.m_activeSelf)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Only the flag changes and newly active behaviours wake; no OnEnable or OnDisable is
        /// sent, as Unity would send.
        /// </summary>
        public void SetActive(bool value)
        {
            m_activeSelf = value;
            if (value && m_live)
            {
                Engine.AwakeTree(this);
            }
        }

        internal void SetActiveSilently(bool value)
        {
            m_activeSelf = value;
        }

        public T GetComponent<T>() where T : Component
        {
            return GetComponent(typeof(T)) as T;
        }

        public Component GetComponent(Type type)
        {
            Component c = GetComponentRaw(type);
            // On a placeholder, a missing component is built instead of giving null as Unity does,
            // unless the object is destroyed or the type can't be built.
            if (c == null && m_placeholder && !m_destroyed)
            {
                c = Placeholders.GrowComponent(this, type);
            }
            return c;
        }

        internal Component GetComponentRaw(Type type)
        {
            foreach (Component c in m_components)
            {
                if (!c.m_destroyed && type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            var list = new List<T>();
            CollectInChildren(this, list);
            return list.ToArray();
        }

        static void CollectInChildren<T>(GameObject go, List<T> list) where T : Component
        {
            foreach (Component c in go.m_components)
            {
                if (!c.m_destroyed && c is T t)
                {
                    list.Add(t);
                }
            }
            for (int i = 0; i < go.transform.childCount; i++)
            {
                GameObject child = go.transform.GetChildRaw(i).gameObject;
                if (child.activeSelf)
                {
                    CollectInChildren(child, list);
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            // DisallowMultipleComponent is not checked, so a second copy is added; Unity refuses
            // it with an error.
            Component c = (Component)Activator.CreateInstance(type, true);
            c.AttachTo(this);
            if (c is TextMesh && GetComponentRaw(typeof(MeshRenderer)) == null)
            {
                new MeshRenderer().AttachTo(this);
            }
            if (c is MonoBehaviour mb && m_live)
            {
                Engine.AwakeIfActive(mb);
            }
            return c;
        }

        // Finds an active object by name, or by a path "a/b" from a root object.
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            // A leading slash is dropped, so "/Name" also matches an object that has a parent;
            // Unity then matches only a root object.
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            foreach (GameObject go in Engine.LiveObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                if (slash < 0)
                {
                    if (go.name == path)
                    {
                        return go;
                    }
                }
                else if (go.transform.parent == null && go.name == first)
                {
                    Transform t = go.transform.FindRaw(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy)
                    {
                        return t.gameObject;
                    }
                }
            }
            return null;
        }
    }

    public static class LayerMask
    {
        public static int NameToLayer(string layerName)
        {
            // Only the built-in layers are known; a layer defined in the project settings gives -1
            // here, where Unity gives its index.
            switch (layerName)
            {
                case "Default": return 0;
                case "TransparentFX": return 1;
                case "Ignore Raycast": return 2;
                case "Water": return 4;
                case "UI": return 5;
                default: return -1;
            }
        }
    }

    // Growth rules of placeholder objects. Grown children start at their parent's origin; a child that
    // is asked for a BoxCollider2D (i.e. becomes tappable) and whose position no code has set is moved
    // to a free cell of a grid, so that the hit boxes of live placeholders never overlap.
    static class Placeholders
    {
        internal const float CellWidth = 110f;
        internal const float CellHeight = 70f;
        internal const float ColliderWidth = 100f;
        internal const float ColliderHeight = 60f;
        const int Columns = 7;
        const int RowsOnScreen = 18;

        static readonly Dictionary<int, GameObject> s_cells = new Dictionary<int, GameObject>();

        internal static void Reset()
        {
            s_cells.Clear();
        }

        internal static GameObject GrowChild(Transform parent, string name)
        {
            GameObject child = new GameObject(name, true, parent.gameObject.m_live);
            child.m_placeholderBase = name;
            child.layer = parent.gameObject.layer;
            child.transform.AttachRaw(parent);
            child.transform.SetLocalRaw(Vector3.zero, Quaternion.identity, Vector3.one);
            child.transform.m_layoutFree = true;
            return child;
        }

        internal static Component GrowComponent(GameObject go, Type type)
        {
            Type make = type;
            if (type == typeof(Renderer))
            {
                make = typeof(SpriteRenderer);
            }
            else if (type == typeof(Collider2D))
            {
                make = typeof(BoxCollider2D);
            }
            if (make.IsAbstract || make == typeof(Transform) || !typeof(Component).IsAssignableFrom(make) || make.GetConstructor(Type.EmptyTypes) == null)
            {
                return null;
            }
            Component c = go.AddComponent(make);
            if (c is BoxCollider2D box)
            {
                Vector3 s = go.transform.lossyScale;
                // Dividing by the world scale keeps the hit box 100 by 60 in world units; a
                // near-zero scale counts as 1.
                box.size = new Vector2(ColliderWidth / NonZero(s.x), ColliderHeight / NonZero(s.y));
                PlaceInFreeCell(go);
            }
            else if (c is AudioSource source)
            {
                source.clip = new AudioClip(BaseName(go));
            }
            else if (c is SpriteRenderer sr)
            {
                sr.sprite = Sprite.Blank(BaseName(go));
            }
            return c;
        }

        static string BaseName(GameObject go)
        {
            return go.m_placeholderBase ?? go.name;
        }

        static float NonZero(float f)
        {
            return Math.Abs(f) < 1E-06f ? 1f : Math.Abs(f);
        }

        static void PlaceInFreeCell(GameObject go)
        {
            Transform t = go.transform;
            if (!t.m_layoutFree || t.parent == null || !go.m_live || go.m_cell >= 0)
            {
                return;
            }
            // The cell is relative to the top-most placeholder above this object (its screen).
            Transform screen = t.parent;
            while (screen.parent != null && screen.parent.gameObject.m_placeholder)
            {
                screen = screen.parent;
            }
            int cell = 0;
            while (s_cells.TryGetValue(cell, out GameObject owner) && owner != null)
            {
                cell++;
            }
            s_cells[cell] = go;
            go.m_cell = cell;
            int col = cell % Columns;
            int row = cell / Columns;
            // Cell 9, say, is column 2, row 1: x = (2 - 3) * 110 = -110, y = (8.5 - 1) * 70 = 525
            // from the screen object.
            float x = (col - (Columns - 1) * 0.5f) * CellWidth;
            float y = ((RowsOnScreen - 1) * 0.5f - row) * CellHeight;
            t.position = screen.position + new Vector3(x, y, 0f);
            t.m_layoutFree = true;
        }
    }
}
