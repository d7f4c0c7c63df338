/*
 * Reports events to the MAT SDK by event ID only. It initializes the SDK with a host GameObject
 * for its delegate, the Android key and an optional conversion key. Initialization also sets the
 * package name, enables the delegate, turns off debug mode and records a session before marking
 * the platform ready.
 */
using UnityEngine;
using System.Collections.Generic;
using MATSDK;

namespace PRIRORA.Analytics
{
    //! The implementation to Analytics platform
    public class AnalyticsPlatformMAT : AnalyticsPlatformBase
    {
        private GameObject m_matObj;
        private bool m_hasInitialized;

        public override void TrackEvent(string eventID, Dictionary<string, string> parameters)
        {
            // Only the ID reaches MeasureEvent; the parameters dictionary is not passed on.
            MATBinding.MeasureEvent(eventID);
        }

        public override void EndEvent(string eventId)
        {
        }

        protected override void _Initialize(params System.Object[] param)
        {
            this.m_matObj = new GameObject("MobileAppTracker");
            this.m_matObj.AddComponent<MATDelegate>();

            // Without an init argument, the key stays an empty string.
            string conversionKey = string.Empty;
            // An optional first init argument is used as the conversion key; a non-string value
            // turns into null through the as cast.
            if (param != null && param.Length > 0 && param[0] != null)
            {
                conversionKey = param[0] as string;
            }

            MATBinding.Init(android_ID, conversionKey);

            MATBinding.SetPackageName("com.example.clumsyGolf");
            MATBinding.SetDelegate(true);
            MATBinding.SetDebugMode(false);
            MATBinding.MeasureSession();

            // Set last, so _HasInitialized stays false if any earlier binding call throws.
            this.m_hasInitialized = true;
        }

        protected override bool _HasInitialized()
        {
            return this.m_hasInitialized;
        }

        protected override void _Dispose()
        {
            UtilityLib.SafeDestroy(this.m_matObj);
        }
    }
}
