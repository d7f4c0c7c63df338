/*
 * Sets up the AppsFlyer SDK with a callback GameObject, the key and an app ID, then requests
 * conversion data. The platform counts as initialized once the callback object exists.
 */
using UnityEngine;
using System.Collections.Generic;
using AppsFlyerSDK;

namespace PRIRORA.Analytics
{
    //! The implementation to Analytics platform
    public class AnalyticsPlatformAppsFlyer : AnalyticsPlatformBase
    {
        private GameObject m_appsFlyerObj;

        public override void TrackEvent(string eventID, Dictionary<string, string> parameters)
        {
        }

        public override void EndEvent(string eventID)
        {
        }

        protected override void _Initialize(params System.Object[] param)
        {
            this.m_appsFlyerObj = new GameObject("AppsFlyerTrackerCallbacks");
            this.m_appsFlyerObj.AddComponent<AppsFlyerTrackerCallbacks>();
            AppsFlyer.setAppsFlyerKey(android_ID);
            AppsFlyer.setAppID("com.example.clumsyGolf");

            // The first argument must match the name given to the callback GameObject above, so
            // the two strings have to change together.
            AppsFlyer.loadConversionData("AppsFlyerTrackerCallbacks", "didReceiveConversionData");
        }

        protected override bool _HasInitialized()
        {
            return this.m_appsFlyerObj != null;
        }
    }
}
