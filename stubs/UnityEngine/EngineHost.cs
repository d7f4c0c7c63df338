// Stand-in for the Unity engine (UnityEngine): the frame loop and the host's side of the engine (what the Unity player would do).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static TextWriter Output = Console.Out;

        public static RuntimePlatform Platform { get; set; } = RuntimePlatform.Android;
        public static string DataPath { get; set; } = Directory.GetCurrentDirectory();
        public static bool InternetReachable { get; set; } = true;
        public static bool QuitRequested { get; internal set; }

        public static void Reset()
        {
            Engine.Clear();
            Time.Reset();
            Input.Reset();
            Screen.Reset();
            Application.targetFrameRate = -1;
            Resources.Reset();
            Placeholders.Reset();
            Platform = RuntimePlatform.Android;
            InternetReachable = true;
            QuitRequested = false;
        }

        public static void Step()
        {
            Engine.Step();
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / Time.FrameTime - 1E-04);
            for (int i = 0; i < frames && !QuitRequested; i++)
            {
                Engine.Step();
            }
        }

        public static void Touch(Vector2 screenPos, TouchPhase phase)
        {
            Input.SetTouch(screenPos, phase);
        }

        public static void ClearTouch()
        {
            Input.ClearTouch();
        }

        public static void PressKey(KeyCode key)
        {
            Input.PressKey(key);
        }

        public static IEnumerable<GameObject> RootObjects
        {
            get
            {
                foreach (GameObject go in Engine.LiveObjects())
                {
                    if (go.transform.parent == null)
                    {
                        yield return go;
                    }
                }
            }
        }
    }

    // The engine's object registry and frame loop.
    static class Engine
    {
        static readonly List<GameObject> s_objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        static readonly List<AudioSource> s_audio = new List<AudioSource>();
        internal static readonly List<Object> PendingDestroys = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> s_messages = new Dictionary<(Type, string), MethodInfo>();
        static bool s_inStep;
        static bool s_quitPending;

        internal static void Clear()
        {
            foreach (GameObject go in s_objects)
            {
                go.m_destroyed = true;
                foreach (Component c in go.m_components)
                {
                    c.m_destroyed = true;
                }
            }
            s_objects.Clear();
            s_behaviours.Clear();
            s_audio.Clear();
            PendingDestroys.Clear();
            s_inStep = false;
            s_quitPending = false;
        }

        internal static void Register(GameObject go)
        {
            go.m_live = true;
            s_objects.Add(go);
        }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            foreach (GameObject go in s_objects.ToArray())
            {
                if (!go.m_destroyed)
                {
                    yield return go;
                }
            }
        }

        internal static IEnumerable<MonoBehaviour> LiveBehaviours()
        {
            foreach (MonoBehaviour mb in s_behaviours.ToArray())
            {
                if (!mb.m_destroyed)
                {
                    yield return mb;
                }
            }
        }

        internal static void OnComponentAdded(Component c)
        {
            if (!c.gameObject.m_live)
            {
                return;
            }
            if (c is MonoBehaviour mb)
            {
                s_behaviours.Add(mb);
            }
            else if (c is AudioSource source)
            {
                s_audio.Add(source);
            }
        }

        internal static void AwakeIfActive(MonoBehaviour mb)
        {
            if (!mb.m_awoken && !mb.m_destroyed && mb.gameObject.activeInHierarchy)
            {
                mb.m_awoken = true;
                SendMessage(mb, "Awake");
            }
        }

        internal static void AwakeTree(GameObject root)
        {
            foreach (MonoBehaviour mb in root.GetComponentsInChildren<MonoBehaviour>())
            {
                AwakeIfActive(mb);
            }
        }

        static bool Runs(MonoBehaviour mb)
        {
            return !mb.m_destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Each frame sends only Awake, Start, Update and OnPostRender; Unity also sends OnEnable,
        /// FixedUpdate, LateUpdate and others, and runs coroutines.
        /// </summary>
        internal static void Step()
        {
            s_inStep = true;
            try
            {
                foreach (MonoBehaviour mb in LiveBehaviours())
                {
                    AwakeIfActive(mb);
                }
                foreach (MonoBehaviour mb in LiveBehaviours())
                {
                    if (mb.m_awoken && !mb.m_started && Runs(mb))
                    {
                        mb.m_started = true;
                        SendMessage(mb, "Start");
                    }
                }
                foreach (MonoBehaviour mb in LiveBehaviours())
                {
                    if (mb.m_started && Runs(mb))
                    {
                        SendMessage(mb, "Update");
                    }
                }
                foreach (MonoBehaviour mb in LiveBehaviours())
                {
                    if (mb.m_started && Runs(mb))
                    {
                        Camera cam = mb.gameObject.GetComponent<Camera>();
                        if (cam != null && cam.enabled)
                        {
                            SendMessage(mb, "OnPostRender");
                        }
                    }
                }
                foreach (AudioSource source in s_audio.ToArray())
                {
                    if (!source.m_destroyed)
                    {
                        source.Advance(Time.FrameTime);
                    }
                }
                ProcessDestroys();
            }
            finally
            {
                s_inStep = false;
            }
            Time.Advance();
            Input.EndFrame();
            if (s_quitPending)
            {
                Quit();
            }
        }

        internal static void RequestQuit()
        {
            EngineHost.QuitRequested = true;
            if (s_inStep)
            {
                s_quitPending = true;
            }
            else
            {
                Quit();
            }
        }

        // Application.Quit: every live behaviour gets OnDestroy, then every object is gone.
        static void Quit()
        {
            s_quitPending = false;
            // Quitting sends no OnApplicationQuit, which Unity sends to scripts before their
            // OnDestroy.
            foreach (MonoBehaviour mb in LiveBehaviours())
            {
                if (mb.m_awoken)
                {
                    SendMessage(mb, "OnDestroy");
                }
            }
            Clear();
        }

        static void ProcessDestroys()
        {
            while (PendingDestroys.Count > 0)
            {
                Object[] batch = PendingDestroys.ToArray();
                PendingDestroys.Clear();
                foreach (Object o in batch)
                {
                    if (o is GameObject go)
                    {
                        DestroyGameObject(go);
                    }
                    else if (o is Component c)
                    {
                        DestroyComponent(c);
                    }
                    else
                    {
                        o.m_destroyed = true;
                    }
                }
            }
            s_objects.RemoveAll(go => go.m_destroyed);
            s_behaviours.RemoveAll(mb => mb.m_destroyed);
            s_audio.RemoveAll(a => a.m_destroyed);
        }

        static void DestroyGameObject(GameObject go)
        {
            if (go.m_destroyed)
            {
                return;
            }
            var tree = new List<GameObject>();
            CollectTree(go, tree);
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.m_components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.m_awoken && !mb.m_destroyed)
                    {
                        SendMessage(mb, "OnDestroy");
                    }
                }
            }
            foreach (GameObject g in tree)
            {
                g.m_destroyed = true;
                foreach (Component c in g.m_components)
                {
                    c.m_destroyed = true;
                }
            }
            go.transform.AttachRaw(null);
        }

        static void CollectTree(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            var children = new List<Transform>();
            go.transform.CopyChildrenTo(children);
            foreach (Transform t in children)
            {
                CollectTree(t.gameObject, into);
            }
        }

        static void DestroyComponent(Component c)
        {
            // Destroying a Transform is silently ignored; Unity logs an error.
            if (c.m_destroyed || c is Transform)
            {
                return;
            }
            if (c is MonoBehaviour mb && mb.m_awoken)
            {
                SendMessage(mb, "OnDestroy");
            }
            c.m_destroyed = true;
            c.gameObject.m_components.Remove(c);
        }

        static void SendMessage(MonoBehaviour mb, string message)
        {
            MethodInfo m = FindMessage(mb.GetType(), message);
            if (m == null)
            {
                return;
            }
            try
            {
                // A message method that returns IEnumerator, such as a coroutine Start, only
                // creates its iterator here, so none of its body runs; Unity runs it as a
                // coroutine.
                m.Invoke(mb, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }

        static MethodInfo FindMessage(Type type, string message)
        {
            if (s_messages.TryGetValue((type, message), out MethodInfo found))
            {
                return found;
            }
            MethodInfo m = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    break;
                }
            }
            s_messages[(type, message)] = m;
            return m;
        }
    }
}
