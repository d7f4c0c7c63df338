// Stand-in for the AppsFlyer SDK (namespace AppsFlyerSDK): AppsFlyer and the
// AppsFlyerTrackerCallbacks component. Nothing is sent anywhere and no conversion data comes back:
// every call is printed and kept in AppsFlyer.Calls for tests to read.
using System.Collections.Generic;
using UnityEngine;

namespace AppsFlyerSDK
{
    /// <summary>The component the game adds to receive conversion data; the stand-in sends none.</summary>
    public class AppsFlyerTrackerCallbacks : MonoBehaviour
    {
    }

    public static class AppsFlyer
    {
        /// <summary>Readable record: each call as text, in order.</summary>
        public static readonly List<string> Calls = new List<string>();

        public static void setAppsFlyerKey(string key)
        {
            _Record("setAppsFlyerKey " + key);
        }

        public static void setAppID(string appID)
        {
            _Record("setAppID " + appID);
        }

        public static void loadConversionData(string callbackObject, string callbackMethod)
        {
            _Record("loadConversionData " + callbackObject + "." + callbackMethod);
        }

        private static void _Record(string call)
        {
            Calls.Add(call);
            EngineHost.Output.WriteLine("[AppsFlyer] " + call);
        }
    }
}
