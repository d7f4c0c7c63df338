// Stand-in for the Unity engine (UnityEngine): Screen (800 x 1280 unless the host sets another size).
namespace UnityEngine
{
    public enum ScreenOrientation
    {
        Unknown = 0,
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        LandscapeRight = 4,
        AutoRotation = 5,
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 800;
        public static int height { get; internal set; } = 1280;
        /// <summary>
        /// Setting this leaves width and height unchanged, whereas in Unity turning to landscape
        /// swaps them.
        /// </summary>
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static bool autorotateToPortrait { get; set; } = true;
        public static bool autorotateToPortraitUpsideDown { get; set; } = true;
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;

        internal static void Reset()
        {
            width = 800;
            height = 1280;
            orientation = ScreenOrientation.Portrait;
            autorotateToPortrait = true;
            autorotateToPortraitUpsideDown = true;
            autorotateToLandscapeLeft = true;
            autorotateToLandscapeRight = true;
        }
    }
}
