/*
 * Forwards analytics events to the Adjust SDK, copying each string pair into the event as a
 * callback parameter. Initialization creates a GameObject that hosts the Adjust component, then
 * starts the SDK in the production environment with info logging and event buffering.
 */
using UnityEngine;
using System.Collections.Generic;
using com.adjust.sdk;

namespace PRIRORA.Analytics
{
    //! The implementation to Analytics platform
    public class AnalyticsPlatformAdjust : AnalyticsPlatformBase
    {
        private GameObject m_adjustObj;

        public override void TrackEvent(string eventID, Dictionary<string, string> parameters = null)
        {
            AdjustEvent adjustEvent = new AdjustEvent(eventID);
            // A null or empty dictionary sends the event with no parameters.
            if (parameters != null && parameters.Count != 0)
            {
                foreach (KeyValuePair<string, string> p in parameters)
                {
                    adjustEvent.addCallbackParameter(p.Key, p.Value);
                }
            }

            Adjust.trackEvent(adjustEvent);
        }

        public override void EndEvent(string eventId)
        {
        }

        protected override void _Initialize(params System.Object[] param)
        {
            this.m_adjustObj = new GameObject("Adjust");
            this.m_adjustObj.AddComponent<Adjust>();

            AdjustConfig config = new AdjustConfig(android_ID, AdjustEnvironment.Production);
            config.setLogLevel(AdjustLogLevel.Info);
            config.setEventBufferingEnabled(true);
            Adjust.start(config);
        }

        protected override bool _HasInitialized()
        {
            // Unity's overloaded null check makes this false again if the host object is
            // destroyed.
            return this.m_adjustObj != null;
        }
    }
}
