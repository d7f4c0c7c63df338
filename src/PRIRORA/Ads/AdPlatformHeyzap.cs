/*
 * Adapts the Heyzap SDK to the AdPlatformBase contract that AdManager drives. Initialization
 * starts the SDK and attaches one display listener per ad format. AdManager then asks
 * IsAdSupported and IsAdAvailable to pick a platform, calls PrecacheAd to fetch and calls ShowAd
 * to display. The SDK reports results as state strings, and the listeners turn these into the
 * static AdDelegates callbacks that AdManager stores just before each show or precache, so only
 * the callbacks of the latest request of a type are invoked.
 */
using UnityEngine;

namespace PRIRORA.Ads
{
    public class AdPlatformHeyzap : AdPlatformBase 
    {
        /// <summary>
        /// Set to the current object in _Initialize, giving static access to the registered
        /// platform.
        /// </summary>
        public static AdPlatformHeyzap Instance
        {
            get;
            set;
        }
         
        /// <summary>
        /// Read by ShopAd for banners; false, the default, places the banner at the bottom.
        /// </summary>
        public bool IsBannerAdOnTop
        {
            get;
            set;
        }

        public AdPlatformHeyzap() { }

        /// <summary>
        /// Guards only with IsAdAvailable, not IsAdSupported; AdManager has already checked support
        /// before it calls this.
        /// </summary>
        public override void ShowAd( AdType type )
        {
            if( !IsAdAvailable( type ) )
                return;

            switch( type )
            {
                case AdType.Banner:
                    {
                        // The position is read at show time, so changing IsBannerAdOnTop affects
                        // the next banner shown.
                        if( IsBannerAdOnTop  )
                            HZBannerAd.show( HZBannerAd.POSITION_TOP );
                        else
                            HZBannerAd.show( HZBannerAd.POSITION_BOTTOM );
                    }
                    break;
                case AdType.Interstitial:
                    {
                        // The "default" tag here matches the tag passed to fetch and isAvailable
                        // for the same format, so the show uses the content those calls fetched
                        // and checked.
                        HZInterstitialAd.show( "default" );
                    }
                    break;
                case AdType.Rewarded_Video:
                    {
                        HZIncentivizedAd.show( "default" );
                    }
                    break;
                case AdType.Skippable_Video:
                    {
                        HZVideoAd.show( "default" );
                    }
                    break;
            }
        }

        /// <summary>
        /// Fetches ahead only for the three full-screen formats. Banner and any other type pass
        /// through the switch with no fetch, and IsAdAvailable treats banners as always ready.
        /// </summary>
        public override void PrecacheAd( AdType type )
        {
            if( !IsAdSupported( type ) )
                return;

            switch( type )
            {
                case AdType.Interstitial:
                    {
                        HZInterstitialAd.fetch( "default" );
                    }
                    break;
                case AdType.Rewarded_Video:
                    {
                        HZIncentivizedAd.fetch( "default" );
                    }
                    break;
                case AdType.Skippable_Video:
                    {
                        HZVideoAd.fetch( "default" );
                    }
                    break;
            }
        }

        public override bool IsAdSupported( AdType type )
        {
            // With no network every type reports unsupported, so AdManager's priority search skips
            // this platform entirely.
            if( Application.internetReachability == NetworkReachability.NotReachable )
                return false;

            switch( type )
            {
                case AdType.Banner:
                    return true; // This returns true in all cases, as this platform does not provide the JSON. Set this parameter with care
                case AdType.Interstitial:
                    // Interstitial support can be switched remotely. A remote interstitialAd value
                    // of 1 enables it and any other number disables it; for example 0 returns
                    // false. Missing remote data or a missing key leaves it enabled.
                    var jsonString = GetJSONString();
                    if( jsonString != null )
                    {
                        var availability = jsonString["interstitialAd"];
                        if( availability != null )
                        {
                            if( availability.AsInt == 1 )
                                return true;
                            else
                                return false;
                        }
                    }
                    // Reached when no remote data was parsed or the interstitialAd key is absent.
                    return true;
                case AdType.Rewarded_Video:
                    return true; // This returns true in all cases, as this platform does not provide the JSON. Set this parameter with care
                case AdType.Skippable_Video:
                    return true; // This returns true in all cases, as this platform does not provide the JSON. Set this parameter with care
                default:
                    return false;
            }
        }

        /// <summary>
        /// Asks the SDK whether content for the "default" tag is cached; unlike IsAdSupported it
        /// does not check network reachability.
        /// </summary>
        public override bool IsAdAvailable( AdType type )
        {
            switch( type )
            {
                case AdType.Rewarded_Video:
                    {
                        if( HZIncentivizedAd.isAvailable( "default" ) )
                            return true;
                        else
                            return false;
                    }
                case AdType.Skippable_Video:
                    {
                        if( HZVideoAd.isAvailable( "default" ) )
                            return true;
                        else
                            return false;
                    }
                case AdType.Interstitial:
                    {
                        if( HZInterstitialAd.isAvailable( "default" ) )
                            return true;
                        else
                            return false;
                    }
                case AdType.Banner:
                    {
                        // Banners are not fetched ahead; the SDK loads one when it is shown.
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }

        #region Heyzap_Special_Functions

        /// <summary>
        /// Returns the parsed remote data, or null when the SDK gives a null or empty string, so
        /// IsAdSupported can treat the data as absent.
        /// </summary>
        public SimpleJSON.JSONNode GetJSONString()
        {
            var jsonString = HeyzapAds.getRemoteData();
            if( jsonString != null && jsonString != string.Empty )
            {
                return SimpleJSON.JSON.Parse( jsonString );
            }
                
            return null;
        }

        public void ShowTestPage()
        {
            HeyzapAds.showMediationTestSuite();
        }

        #endregion

        #region Initialization_Operations

        /// <summary>
        /// Starts the SDK with android_AdID and no option flags, then attaches the listeners so
        /// display callbacks are routed from the start.
        /// </summary>
        protected override void _Initialize( params object[] param )
        {
            Instance = this;

            HeyzapAds.start( android_AdID, HeyzapAds.FLAG_NO_OPTIONS );

            _AttachListeners();
        }

        /// <summary>
        /// Reports ready at once; it does not wait for the SDK start to finish.
        /// </summary>
        protected override bool _HasInitialized()
        {
            return true;
        }

        #endregion

        #region Heyzap_Listeners

        /// <summary>
        /// Registers one handler per format. Each handler receives the SDK's state string and the
        /// ad tag, and the handlers ignore the tag.
        /// </summary>
        private void _AttachListeners()
        {
            HZBannerAd.setDisplayListener( heyzap_onBanner );
            HZInterstitialAd.setDisplayListener( heyzap_onInterstitial );
            HZIncentivizedAd.setDisplayListener( heyzap_onRewardedVideo );
            HZVideoAd.setDisplayListener( heyzap_onSkippableVideo );
        }

        /// <summary>
        /// Maps rewarded-video states to AdDelegates: complete means the reward was earned,
        /// incomplete means the user left early, failed is a show failure, fetch_failed is a
        /// precache failure and available means loaded. Other states are ignored. Each callback is
        /// null-checked because AdManager stores null for optional callbacks that were not passed.
        /// </summary>
        private void heyzap_onRewardedVideo( string adState, string adTag )
        {
            if( adState == "incentivized_result_complete" )
            {
                if( AdDelegates.onRewardedVideo_Success != null )
                    AdDelegates.onRewardedVideo_Success();
            }
            else if( adState == "incentivized_result_incomplete" )
            {
                if( AdDelegates.onRewardedVideo_Skipped != null )
                    AdDelegates.onRewardedVideo_Skipped();
            }
            else if( adState == "failed" )
            {
                if( AdDelegates.onRewardedVideo_FailedToShow != null )
                    AdDelegates.onRewardedVideo_FailedToShow();
            }
            else if( adState == "fetch_failed" )
            {
                if( AdDelegates.onRewardedVideo_FailedToLoad != null )
                    AdDelegates.onRewardedVideo_FailedToLoad();
            }
            else if( adState == "available" )
            {
                if( AdDelegates.onRewardedVideo_Loaded != null )
                    AdDelegates.onRewardedVideo_Loaded();
            }
            else if( adState == "show" )
            {
                if( AdDelegates.onRewardedVideo_Show != null )
                    AdDelegates.onRewardedVideo_Show();
            }
            else if( adState == "hide" )
            {
                if( AdDelegates.onRewardedVideo_Hide != null )
                    AdDelegates.onRewardedVideo_Hide();
            }
        }

        /// <summary>
        /// A close arrives as the hide state and fires both the skipped and the hide callbacks,
        /// skipped first.
        /// </summary>
        private void heyzap_onSkippableVideo( string adState, string adTag )
        {
            // A close is reported as a skip and as the hide.
            if( adState == "hide" )
            {
                if( AdDelegates.onSkippableVideo_Skipped != null )
                    AdDelegates.onSkippableVideo_Skipped();
                if( AdDelegates.onSkippableVideo_Hide != null )
                    AdDelegates.onSkippableVideo_Hide();
            }
            else if( adState == "failed" )
            {
                if( AdDelegates.onSkippableVideo_FailedToShow != null )
                    AdDelegates.onSkippableVideo_FailedToShow();
            }
            else if( adState == "fetch_failed" )
            {
                if( AdDelegates.onSkippableVideo_FailedToLoad != null )
                    AdDelegates.onSkippableVideo_FailedToLoad();
            }
            else if( adState == "available" )
            {
                if( AdDelegates.onSkippableVideo_Loaded != null )
                    AdDelegates.onSkippableVideo_Loaded();
            }
            else if( adState == "show" )
            {
                if( AdDelegates.onSkippableVideo_Show != null )
                    AdDelegates.onSkippableVideo_Show();
            }
            else if( adState == "hide" )
            {
                if( AdDelegates.onSkippableVideo_Hide != null )
                    AdDelegates.onSkippableVideo_Hide();
            }
        }

        /// <summary>
        /// The interstitial hide state maps to the closed callback; this format has no separate
        /// hide callback.
        /// </summary>
        private void heyzap_onInterstitial( string adState, string adTag )
        {
            if( adState == "hide" )
            {
                if( AdDelegates.onInterstitial_Closed != null )
                    AdDelegates.onInterstitial_Closed();
            }
            else if( adState == "failed" )
            {
                if( AdDelegates.onInterstitial_FailedToShow != null )
                    AdDelegates.onInterstitial_FailedToShow();
            }
            else if( adState == "fetch_failed" )
            {
                if( AdDelegates.onInterstitial_FailedToLoad != null )
                    AdDelegates.onInterstitial_FailedToLoad();
            }
            else if( adState == "available" )
            {
                if( AdDelegates.onInterstitial_Loaded != null )
                    AdDelegates.onInterstitial_Loaded();
            }
            else if( adState == "show" )
            {
                if( AdDelegates.onInterstitial_Show != null )
                    AdDelegates.onInterstitial_Show();
            }
                
        }

        /// <summary>
        /// Banners report their own states: loaded, click and error. Error goes to the
        /// failed-to-load callback, and onBanner_Clicked holds the callback stored by the latest
        /// banner show.
        /// </summary>
        private void heyzap_onBanner( string adState, string adTag )
        {
            if( adState == "loaded" )
            {
                if( AdDelegates.onBanner_Loaded != null )
                    AdDelegates.onBanner_Loaded();
            }
            else if( adState == "click" )
            {
                if( AdDelegates.onBanner_Clicked != null )
                    AdDelegates.onBanner_Clicked();
            }
            else if( adState == "error" )
            {
                if( AdDelegates.onBanner_FailedToLoad != null )
                    AdDelegates.onBanner_FailedToLoad();
            }
        }

        #endregion
    }
}
