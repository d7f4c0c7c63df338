// Stand-in for the Unity engine (UnityEngine): Resources, which answers every path with a blank placeholder named after the path.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        // The sheets' callers animate at most this many frames (the splash uses 4).
        const int SheetFrames = 4;

        static readonly Dictionary<(string, Type), Object> s_loaded = new Dictionary<(string, Type), Object>();

        internal static void Reset()
        {
            s_loaded.Clear();
        }

        public static Object Load(string path)
        {
            // The untyped form always makes a GameObject. Unity's untyped Load returns whatever
            // asset type sits at the path, and null when there is none.
            return Load(path, typeof(GameObject));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        static Object Load(string path, Type type)
        {
            if (s_loaded.TryGetValue((path, type), out Object found) && found != null)
            {
                return found;
            }
            string name = LastPart(path);
            Object asset;
            if (type == typeof(GameObject))
            {
                asset = new GameObject(name, true, false);
            }
            else if (type == typeof(Sprite))
            {
                asset = Sprite.Blank(name);
            }
            else if (type == typeof(AudioClip))
            {
                asset = new AudioClip(name);
            }
            else
            {
                asset = (Object)Activator.CreateInstance(type, true);
                asset.name = name;
            }
            s_loaded[(path, type)] = asset;
            return asset;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string name = LastPart(path);
            var sheet = new T[SheetFrames];
            for (int i = 0; i < SheetFrames; i++)
            {
                sheet[i] = (T)Load(path + "_" + i, typeof(T));
                sheet[i].name = name + "_" + i;
            }
            return sheet;
        }

        public static T GetBuiltinResource<T>(string path) where T : Object
        {
            return (T)GetBuiltinResource(typeof(T), path);
        }

        public static Object GetBuiltinResource(Type type, string path)
        {
            return Load(path, type);
        }

        static string LastPart(string path)
        {
            int slash = path.LastIndexOf('/');
            return slash < 0 ? path : path.Substring(slash + 1);
        }
    }
}
