// Stand-in for the Tapjoy SDK (namespace TapjoyUnity): it never connects. Connect prints a line and
// neither connect event fires; placements never have content, so nothing is ever shown.
using System;

namespace TapjoyUnity
{
    public static class Tapjoy
    {
        // Nothing connects, so none of these ever fires.
#pragma warning disable 0067
        public static event Action OnConnectSuccess;
        public static event Action OnConnectFailure;
        public static event Action OnVideoComplete;
        public static event Action<string> OnVideoError;
#pragma warning restore 0067

        /// <summary>Always false: there is no Tapjoy service here.</summary>
        public static bool IsConnected
        {
            get { return false; }
        }

        public static void Connect()
        {
            UnityEngine.EngineHost.Output.WriteLine("[Tapjoy] connect: no Tapjoy service in the stand-in, staying disconnected");
        }
    }

    public class TJPlacement
    {
        private readonly string m_name;

        private TJPlacement(string name)
        {
            m_name = name;
        }

        public static TJPlacement CreatePlacement(string name)
        {
            return new TJPlacement(name);
        }

        /// <summary>Never gets content: there is no connection.</summary>
        public void RequestContent() { }

        public bool IsContentAvailable() { return false; }

        public bool IsContentReady() { return false; }

        public void ShowContent() { }
    }
}
