// Stand-in for the Flurry analytics SDK (namespace FlurryAnalytics): the Flurry component with its
// Instance and LogLevel. Nothing is sent anywhere: the session start and every logged event are
// printed, and events are kept in Flurry.LoggedEvents (event id, parameters) for tests to read.
using System.Collections.Generic;
using UnityEngine;

namespace FlurryAnalytics
{
    public enum LogLevel
    {
        None
    }

    public class Flurry : MonoBehaviour
    {
        private static Flurry s_instance = null;

        /// <summary>Readable record: every event logged, as (event id, parameters), in order.</summary>
        public static readonly List<KeyValuePair<string, Dictionary<string, string>>> LoggedEvents = new List<KeyValuePair<string, Dictionary<string, string>>>();

        /// <summary>The component on the game's "Flurry" object, set when it wakes; null once destroyed.</summary>
        public static Flurry Instance
        {
            get { return s_instance; }
        }

        void Awake()
        {
            s_instance = this;
        }

        public void SetLogLevel(LogLevel level)
        {
        }

        /// <summary>The Android key is the one used here (the player runs as Android).</summary>
        public void StartSession(string iosApiKey, string androidApiKey)
        {
            _Print("session started " + androidApiKey);
        }

        public void LogEvent(string eventName, Dictionary<string, string> parameters)
        {
            Dictionary<string, string> copy = parameters != null ? new Dictionary<string, string>(parameters) : new Dictionary<string, string>();
            LoggedEvents.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, copy));

            List<string> parts = new List<string>();
            foreach (KeyValuePair<string, string> pair in copy)
                parts.Add(pair.Key + "=" + pair.Value);
            _Print("event " + eventName + (parts.Count > 0 ? " {" + string.Join(", ", parts) + "}" : string.Empty));
        }

        /// <summary>Test helper: forgets the logged events.</summary>
        public static void StandInReset()
        {
            LoggedEvents.Clear();
        }

        private static void _Print(string line)
        {
            EngineHost.Output.WriteLine("[Flurry] " + line);
        }
    }
}
