/*
 * Sends events to Flurry through its singleton instance, creating a host GameObject for the Flurry
 * component only when no instance exists yet. Initialization turns Flurry's logging off and starts
 * a session with the iOS and Android keys.
 */
using UnityEngine;
using System.Collections.Generic;
using FlurryAnalytics;

namespace PRIRORA.Analytics
{
    //! The implementation of analytics with Flurry
    public class AnalyticsPlatformFlurry : AnalyticsPlatformBase
    {
        private GameObject m_flurryObj;

        public override void TrackEvent(string eventID, Dictionary<string, string> parameters = null)
        {
            if (Flurry.Instance != null)
            {
                // A null dictionary is replaced by an empty one, so LogEvent always receives a
                // dictionary.
                if (parameters == null)
                {
                    Flurry.Instance.LogEvent(eventID, new Dictionary<string, string>());
                }
                else
                {
                    Flurry.Instance.LogEvent(eventID, parameters);
                }
            }
        }

        public override void EndEvent(string eventID)
        {
        }

        protected override void _Initialize(params System.Object[] param)
        {
            if (Flurry.Instance == null)
            {
                this.m_flurryObj = new GameObject("Flurry");
                this.m_flurryObj.AddComponent<Flurry>();
            }

            Flurry.Instance.SetLogLevel(LogLevel.None);
            Flurry.Instance.StartSession(ios_ID, android_ID);
        }

        protected override bool _HasInitialized()
        {
            // Checks the shared Flurry instance rather than this class's host object, so an
            // instance created elsewhere also counts as initialized.
            return Flurry.Instance != null;
        }
    }
}
