// Stand-in for the Unity engine (UnityEngine): Input, as fed by the host for each frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4,
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27,
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static bool s_hasTouch;
        static Touch s_touch;
        static bool s_mouseHeld;
        static bool s_mouseDown;
        static bool s_mouseUp;
        static readonly HashSet<KeyCode> s_keysDown = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// At most one touch exists; Unity reports every finger.
        /// </summary>
        public static int touchCount { get { return s_hasTouch ? 1 : 0; } }

        public static Touch GetTouch(int index)
        {
            if (!s_hasTouch || index != 0)
            {
                throw new System.ArgumentException("Index out of bounds.");
            }
            return s_touch;
        }

        public static bool GetKeyDown(KeyCode key) { return s_keysDown.Contains(key); }
        /// <summary>
        /// Only button 0 is tracked, so buttons 1 and 2 always read false, unlike Unity.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && s_mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && s_mouseUp; }

        internal static void SetTouch(Vector2 pos, TouchPhase phase)
        {
            Vector2 delta = s_hasTouch && phase != TouchPhase.Began ? pos - s_touch.position : Vector2.zero;
            // tapCount is always 1, where Unity counts quick repeated taps.
            s_touch = new Touch
            {
                fingerId = 0,
                position = pos,
                deltaPosition = delta,
                deltaTime = phase == TouchPhase.Began ? 0f : Time.FrameTime,
                tapCount = 1,
                phase = phase,
            };
            s_hasTouch = true;
            mousePosition = pos;
            bool ends = phase == TouchPhase.Ended || phase == TouchPhase.Canceled;
            s_mouseDown = phase == TouchPhase.Began;
            s_mouseUp = ends;
            s_mouseHeld = !ends;
        }

        internal static void ClearTouch()
        {
            if (s_hasTouch && s_mouseHeld)
            {
                s_mouseUp = true;
            }
            s_hasTouch = false;
            s_mouseHeld = false;
            s_mouseDown = false;
        }

        internal static void PressKey(KeyCode key)
        {
            s_keysDown.Add(key);
        }

        // After a frame: one-shot input is cleared and the touch moves on to its next phase.
        internal static void EndFrame()
        {
            s_keysDown.Clear();
            s_mouseDown = false;
            s_mouseUp = false;
            if (!s_hasTouch)
            {
                return;
            }
            if (s_touch.phase == TouchPhase.Ended || s_touch.phase == TouchPhase.Canceled)
            {
                s_hasTouch = false;
                return;
            }
            Touch t = s_touch;
            t.phase = TouchPhase.Stationary;
            t.deltaPosition = Vector2.zero;
            t.deltaTime = Time.FrameTime;
            s_touch = t;
        }

        internal static void Reset()
        {
            s_hasTouch = false;
            s_touch = new Touch();
            s_mouseHeld = false;
            s_mouseDown = false;
            s_mouseUp = false;
            s_keysDown.Clear();
            mousePosition = Vector3.zero;
        }
    }
}
