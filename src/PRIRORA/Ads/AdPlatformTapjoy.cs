/*
 * Wraps the Tapjoy SDK as an ad platform whose only wired format is rewarded video, served through
 * one placement that is created on the first precache and then reused. Initialization attaches the
 * SDK event handlers and connects if the SDK is not yet connected. Completion and error events go
 * to the shared rewarded-video callbacks in AdDelegates. IsAdSupported reports every type as
 * unsupported, so PrecacheAd and IsAdAvailable return early, ShowAd never shows, and AdManager's
 * priority search never selects this platform.
 */
using TapjoyUnity;

namespace PRIRORA.Ads
{
    public class AdPlatformTapjoy : AdPlatformBase
    {
        /// <summary>
        /// The name used when the placement is created; changing it after the first precache has no
        /// effect because the existing placement is reused.
        /// </summary>
        private string m_placementName = "Tap test";
        public string PlacementName
        {
            get{
                return m_placementName;
            }

            set{
                m_placementName = value;
            }
        }

        /// <summary>
        /// Null until the first rewarded-video precache creates it; ShowAd and IsAdAvailable treat
        /// null as having no content.
        /// </summary>
        private TJPlacement m_adPlacement = null;

        public AdPlatformTapjoy() { }

        /// <summary>
        /// Listeners are attached before Connect, so the handlers are subscribed by the time any
        /// connect event is raised.
        /// </summary>
        protected override void _Initialize( params object[] param )
        {
            _AttachListeners();

            if( !Tapjoy.IsConnected )
                Tapjoy.Connect();
        }

        protected override bool _HasInitialized()
        {
            return true;
        }

        public override void ShowAd( AdType type )
        {
            if( !IsAdAvailable( type ) )
                return;
            
            switch( type )
            {
                case AdType.Rewarded_Video:
                    {
                        // No callbacks for video's start or close. Only callback received is if video fails or succeeds.

                        if( m_adPlacement != null )
                            m_adPlacement.ShowContent();
                    }
                    break;
                case AdType.Offerwall:
                    {
                    }
                    break;
            }
        }

        public override void PrecacheAd( AdType type )
        {
            if( !IsAdSupported( type ) )
                return;
            
            switch( type )
            {
                case AdType.Rewarded_Video:
                    {
                        if( m_adPlacement == null )
                            m_adPlacement = TJPlacement.CreatePlacement( m_placementName );

                        m_adPlacement.RequestContent();
                    }
                    break;
                case AdType.Offerwall:
                    {
                        // Not supported yet
                    }
                    break;
            }
        }

        public override bool IsAdAvailable( AdType type )
        {
            if( !IsAdSupported( type ) )
                return false;

            switch( type )
            {
                case AdType.Rewarded_Video:
                    {
                        // Both checks must pass. A null placement, one not yet requested, or
                        // content that is not yet ready all return false.
                        if( m_adPlacement != null && m_adPlacement.IsContentAvailable() && m_adPlacement.IsContentReady() )
                            return true;
                        else
                            return false;
                    }
            }

            return false;
        }

        /// <summary>
        /// Every branch returns false, which switches off the other methods of this class.
        /// </summary>
        public override bool IsAdSupported( AdType type )
        {
            switch( type )
            {
                case AdType.Banner:
                    return false; // This type of ad is not supported
                case AdType.Interstitial:
                    return false; // This type of ad is not supported
                case AdType.Skippable_Video:
                    return false; // This type of ad is not supported
                case AdType.Rewarded_Video:
                    return false; // This type of ad is not currently supported
                case AdType.Offerwall:
                    return false; // This type of ad is not currently supported
                default:
                    return false;
            }
        }

        private void _AttachListeners()
        {
            // Connect success is only logged and the failure handler does nothing, so the
            // connection state never reaches AdManager.
            Tapjoy.OnConnectSuccess += delegate()
            {  
                UnityEngine.Debug.Log( "Tapjoy connect success!" );
            };

            Tapjoy.OnConnectFailure += delegate()
            {
                
            };

            // These are static SDK events, not tied to m_adPlacement, so any Tapjoy video
            // completion or error fires the stored rewarded-video callbacks.
            Tapjoy.OnVideoComplete += tapjoy_onRewardedVideo_Success;
            Tapjoy.OnVideoError += tapjoy_onRewardedVideo_FailedToShow;
        }

        private void tapjoy_onRewardedVideo_Success()
        {
            if( AdDelegates.onRewardedVideo_Success != null )
                AdDelegates.onRewardedVideo_Success();
        }

        /// <summary>
        /// The SDK error message is dropped because the shared failed-to-show callback takes no
        /// arguments.
        /// </summary>
        private void tapjoy_onRewardedVideo_FailedToShow( string errorMessage )
        {
            if( AdDelegates.onRewardedVideo_FailedToShow != null )
                AdDelegates.onRewardedVideo_FailedToShow();
        }
    }

}
