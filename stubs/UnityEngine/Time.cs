// Stand-in for the Unity engine (UnityEngine): Time (fixed 1/60 s frames, real clock for realtimeSinceStartup).
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        internal const float FrameTime = 1f / 60f;
        static readonly Stopwatch s_clock = Stopwatch.StartNew();

        public static float time { get; private set; }
        public static float deltaTime { get; private set; } = FrameTime;
        public static float realtimeSinceStartup { get { return (float)s_clock.Elapsed.TotalSeconds; } }

        internal static void Advance()
        {
            // Adds exactly 1/60 s per frame, where Unity adds the measured frame time.
            time += FrameTime;
            deltaTime = FrameTime;
        }

        internal static void Reset()
        {
            time = 0f;
            deltaTime = FrameTime;
        }
    }
}
