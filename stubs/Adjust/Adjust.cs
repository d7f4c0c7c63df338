// Stand-in for the Adjust SDK (namespace com.adjust.sdk): Adjust, AdjustConfig, AdjustEvent and
// their enums. Nothing is sent anywhere: start and every tracked event are printed, and each
// tracked event is kept in Adjust.TrackedEvents for tests to read.
using System.Collections.Generic;
using UnityEngine;

namespace com.adjust.sdk
{
    public enum AdjustEnvironment
    {
        Production
    }

    public enum AdjustLogLevel
    {
        Info
    }

    public class AdjustConfig
    {
        public AdjustConfig(string appToken, AdjustEnvironment environment)
        {
            AppToken = appToken;
            Environment = environment;
        }

        public string AppToken { get; private set; }

        public AdjustEnvironment Environment { get; private set; }

        public void setLogLevel(AdjustLogLevel logLevel)
        {
        }

        public void setEventBufferingEnabled(bool eventBufferingEnabled)
        {
        }
    }

    public class AdjustEvent
    {
        private readonly Dictionary<string, string> m_callbackParameters = new Dictionary<string, string>();

        public AdjustEvent(string eventToken)
        {
            EventToken = eventToken;
        }

        public string EventToken { get; private set; }

        /// <summary>The parameters added with addCallbackParameter.</summary>
        public Dictionary<string, string> CallbackParameters
        {
            get { return m_callbackParameters; }
        }

        public void addCallbackParameter(string key, string value)
        {
            m_callbackParameters[key] = value;
        }
    }

    /// <summary>The component the game adds to its "Adjust" object; the calls are static.</summary>
    public class Adjust : MonoBehaviour
    {
        /// <summary>Readable record: every event passed to trackEvent, in order.</summary>
        public static readonly List<AdjustEvent> TrackedEvents = new List<AdjustEvent>();

        public static void start(AdjustConfig config)
        {
            _Print("start " + (config != null ? config.AppToken + " (" + config.Environment + ")" : "(no config)"));
        }

        public static void trackEvent(AdjustEvent adjustEvent)
        {
            if (adjustEvent == null)
                return;

            TrackedEvents.Add(adjustEvent);

            List<string> parts = new List<string>();
            foreach (KeyValuePair<string, string> pair in adjustEvent.CallbackParameters)
                parts.Add(pair.Key + "=" + pair.Value);
            _Print("event " + adjustEvent.EventToken + (parts.Count > 0 ? " {" + string.Join(", ", parts) + "}" : string.Empty));
        }

        private static void _Print(string line)
        {
            EngineHost.Output.WriteLine("[Adjust] " + line);
        }
    }
}
