// Stand-in for the Unity engine (UnityEngine): Application (platform, data folder, Quit, OpenURL, reachability).
namespace UnityEngine
{
    /// <summary>
    /// Application reads the platform, data folder and reachability from EngineHost; unlike Unity,
    /// dataPath is the same folder as persistentDataPath, and OpenURL only prints the address.
    /// </summary>
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2,
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;

        public static RuntimePlatform platform { get { return EngineHost.Platform; } }
        public static string persistentDataPath { get { return EngineHost.DataPath; } }
        public static string dataPath { get { return EngineHost.DataPath; } }

        public static NetworkReachability internetReachability
        {
            get { return EngineHost.InternetReachable ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
        }

        public static void OpenURL(string url)
        {
            EngineHost.Output.WriteLine("[Application] OpenURL " + url);
        }

        public static void Quit()
        {
            Engine.RequestQuit();
        }
    }
}
