// Stand-in for the Soomla core SDK (namespace Soomla): the CoreEvents holder and SoomlaUtils
// logging. Log lines go to the host's output.
using UnityEngine;

namespace Soomla
{
    /// <summary>The object the game adds at start; the stand-in raises no core events.</summary>
    public class CoreEvents : MonoBehaviour
    {
    }

    public static class SoomlaUtils
    {
        public static void LogDebug(string tag, string message)
        {
            EngineHost.Output.WriteLine("[Soomla] " + tag + ": " + message);
        }
    }
}
