/*
 * Holds the analytics providers and passes each event on to all of them. _Initialize publishes the
 * instance and registers the providers by ID. Each provider is created, given its Android and iOS
 * IDs and initialized once. TrackEvent and EndEvent then forward the call to every registered
 * provider.
 */
using UnityEngine;
using System.Collections.Generic;
using TapjoyUnity;

namespace PRIRORA.Analytics
{
    public class AnalyticsManager : Manager {

        public static AnalyticsManager Instance
        {
            get{ return s_instance;}
        }

        static AnalyticsManager s_instance = null;

        Dictionary<AnalyticsPlatformID, AnalyticsPlatformBase> m_platforms = null;

        protected override void _Initialize( params object[] param )
        {
            s_instance = this;

            m_platforms = new Dictionary<AnalyticsPlatformID, AnalyticsPlatformBase>();

            _RegisterAllAnalyticsPlatforms();
        }

        protected override bool _HasInitialized()
        {
            return true;
        }

        /// <summary>
        /// Registering an ID that is already present returns the existing provider and ignores the
        /// new IDs and parameters, so each ID maps to one instance.
        /// </summary>
        private T _RegisterPlatform<T>( AnalyticsPlatformID id, string androidID, string iosID, params object[] param ) where T : AnalyticsPlatformBase, new()
        {
            if( m_platforms == null )
                m_platforms = new Dictionary<AnalyticsPlatformID, AnalyticsPlatformBase>();

            AnalyticsPlatformBase platform = null;
            m_platforms.TryGetValue( id, out platform );

            if( platform == null )
            {
                platform = new T();
                platform.android_ID = androidID;
                platform.ios_ID = iosID;

                platform.Initialize( param );
                platform.SetParent( this );

                m_platforms.Add( id, platform );
            }

            return platform as T;
        }

        private void _RegisterAllAnalyticsPlatforms()
        {
            _RegisterPlatform<AnalyticsPlatformFlurry>( AnalyticsPlatformID.Flurry, "YOUR_FLURRY_ANDROID_API_KEY", "YOUR_FLURRY_IOS_API_KEY" );

            _RegisterPlatform<AnalyticsPlatformAppsFlyer>( AnalyticsPlatformID.AppsFlyer, "YOUR_APPSFLYER_DEV_KEY", "YOUR_APPSFLYER_DEV_KEY" );

            // The extra value reaches the provider through the params array passed to Initialize.
            _RegisterPlatform<AnalyticsPlatformMAT>( AnalyticsPlatformID.Mobileapptracking, "YOUR_MAT_ADVERTISER_ID", "YOUR_MAT_ADVERTISER_ID", "YOUR_MAT_CONVERSION_KEY" );
        }

        public void TrackEvent( string eventID, Dictionary<string, string> parameters = null )
        {
            // Visits the enum values cast from 0 to 3 in order, so providers receive events in
            // enum order. An ID with no provider, or with a value above 3, gets nothing.
            for( int iter = 0; iter < 4; iter++ )
            {
                AnalyticsPlatformBase platform = null;
                AnalyticsPlatformID platformID = ( AnalyticsPlatformID ) iter;
                m_platforms.TryGetValue( platformID, out platform );

                if( platform != null )
                {
                    platform.TrackEvent( eventID, parameters );
                }
            }
        }

        public void EndEvent( string eventID )
        {
            // Same pass as TrackEvent, calling EndEvent on each registered provider in enum order.
            for( int iter = 0; iter < 4; iter++ )
            {
                AnalyticsPlatformBase platform = null;
                AnalyticsPlatformID platformID = ( AnalyticsPlatformID ) iter;
                m_platforms.TryGetValue( platformID, out platform );

                if( platform != null )
                {
                    platform.EndEvent( eventID );
                }
            }
        }
    }

}
