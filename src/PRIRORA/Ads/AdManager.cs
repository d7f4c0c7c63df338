using UnityEngine;
using System.Collections.Generic;
using System;

namespace PRIRORA.Ads
{
    /// <summary>
    /// Manager class to handle all ad traffic from various ad providers.
    /// Usage: AdManager.Instance.ShowRewardedVideoAd( onSuccess, onSkip, onFailToShow );
    /// </summary>
    public class AdManager : Manager
    {
        public static AdManager Instance
        {
            get;
            set;
        }

        private Dictionary<AdPlatformID, AdPlatformBase> m_adPlatformDict = null;

        private List<AdPlatformID> m_priorityList = null;

        public AdManager() { }

        protected override void _Initialize(params object[] param)
        {
            // Setting Instance is also what _HasInitialized checks, so the manager reports
            // initialized as soon as this line runs.
            Instance = this;

            m_adPlatformDict = new Dictionary<AdPlatformID, AdPlatformBase>();
            m_priorityList = new List<AdPlatformID>();

            _RegisterAllAdPlatforms();
        }


        protected override bool _HasInitialized()
        {
            if (Instance != null)
                return true;

            return false;
        }

        /// <summary>
        /// This function should be used while initializing the ad manager to add ad services from various ad providers
        /// The first added ad provider has the highest priority( if available )
        /// </summary>
        /// <typeparam name="T"> Ad Platform Type </typeparam> : This type of ad is added to the ad manager
        /// <returns> Instance of the added object </returns>
        private T _RegisterAdPlatform<T>( AdPlatformID id, string androidID, string iosID, params object[] param ) where T : AdPlatformBase, new()
        {
            // Guards against registration before _Initialize has created the collections.
            if (m_adPlatformDict == null)
                m_adPlatformDict = new Dictionary<AdPlatformID, AdPlatformBase>();

            if (m_priorityList == null)
                m_priorityList = new List<AdPlatformID>();

            AdPlatformBase platform = null;

            // A duplicate ID returns the existing platform unchanged; its new IDs and parameters
            // are ignored and the priority list is not extended.
            m_adPlatformDict.TryGetValue( id, out platform );

            if( platform == null )
            {
                platform = new T();
                platform.android_AdID = androidID;
                platform.ios_AdID = iosID;

                // Initialize runs before the platform is stored, so a platform whose
                // initialization throws is never registered.
                platform.Initialize( param );
                platform.SetParent( this );

                m_adPlatformDict.Add( id, platform );
                // Insertion order is the priority order used by _CheckForAvailableAd.
                m_priorityList.Add( id );
            }

            return platform as T;
        }

        /// <summary>
        /// This function has to be customized so to register all the available ad platforms with the AdManager
        /// </summary>
        private void _RegisterAllAdPlatforms()
        {
            // Heyzap is registered first, so it is preferred over Tapjoy whenever both have the
            // same ad type ready.
            _RegisterAdPlatform<AdPlatformHeyzap>( AdPlatformID.Heyzap, "YOUR_HEYZAP_PUBLISHER_ID", "YOUR_HEYZAP_PUBLISHER_ID" );
            _RegisterAdPlatform<AdPlatformTapjoy>( AdPlatformID.Tapjoy, "YOUR_TAPJOY_ANDROID_SDK_KEY", "YOUR_TAPJOY_IOS_SDK_KEY" );
        }
    
        /// <summary>
        /// This function shows a banner ad from the first available ad provider based on priority
        /// </summary>
        public bool ShowBannerAd( Action onClick = null )
        {
            AdPlatformID platformID = _CheckForAvailableAd( AdType.Banner );

            // Size serves as the "no platform" sentinel returned by _CheckForAvailableAd.
            if( platformID == AdPlatformID.Size )
            {
                _LogOnNoAdsAvailable( AdType.Banner );
                return false;
            }

            _ShowBannerAd( platformID, onClick );

            // Logged after the show call returns, and true is returned even if the platform's
            // ShowAd declines to show.
            _LogOnShow( AdType.Banner, platformID );

            return true;
        }

        /// <summary>
        /// This function shows an interstitial ad from the first available ad provider based on priority
        /// </summary>
        /// <param name="onShow">Triggered when Interstitial Ad is streaming</param>
        /// <param name="onClose">Triggered when Interstitial Ad is closed</param>
        /// <param name="onFailToShow">Triggered when Interstitial Ad fails to show due to latency/precaching issues</param>   
        public bool ShowInterstitialAd( Action onShow = null, Action onClose = null, Action onFailToShow = null )
        {
            AdPlatformID platformID = _CheckForAvailableAd( AdType.Interstitial );

            if( platformID == AdPlatformID.Size )
            {
                _LogOnNoAdsAvailable( AdType.Interstitial );
                return false;
            }

            _ShowInterstitialAd( platformID, onShow, onClose, onFailToShow );

            _LogOnShow( AdType.Interstitial, platformID );

            return true;
        }

        /// <summary>
        /// This functions shows an incentivized ad to the user from the first available ad provider based on priority
        /// </summary>
        /// <param name="onSuccess">Triggered when Rewarded Ad completes</param>
        /// <param name="onSkip">Triggered if user aborts the Rewarded Ad</param>
        /// <param name="onFailToShow">Triggered when Rewarded Ad fails to show due to latency/precaching issues</param>
        /// <param name="onShow">Triggered when Rewarded Ad is streaming</param>
        /// <param name="onHide">Triggered when Rewarded Ad is hidden</param>
        public bool ShowRewardedVideoAd( Action onSuccess, Action onSkip = null, Action onFailToShow = null, Action onShow = null, Action onHide = null )
        {
            AdPlatformID platformID = _CheckForAvailableAd( AdType.Rewarded_Video );

            if( platformID == AdPlatformID.Size )
            {
                _LogOnNoAdsAvailable( AdType.Rewarded_Video );
                return false;
            }

            _ShowRewardedVideoAd( platformID, onSuccess, onSkip, onFailToShow, onShow, onHide );

            _LogOnShow( AdType.Rewarded_Video, platformID );

            return true;
        }

        /// <summary>
        /// This functions shows a skippable video ad to the user from the first available ad provider based on priority
        /// </summary>
        /// <param name="onSkip">Triggered when Skippable Ad is closed</param>
        /// <param name="onFailToShow">Triggered when Skippable Ad fails to show due to latency/precaching issues</param>
        /// <param name="onShow">Triggered when Skippable Ad is streaming</param>
        /// <param name="onHide">Triggered when Skippable Ad is hidden</param>
        public bool ShowSkippableVideoAd( Action onSkip = null, Action onFailToShow = null, Action onShow = null, Action onHide = null )
        {
            AdPlatformID platformID = _CheckForAvailableAd( AdType.Skippable_Video );

            if( platformID == AdPlatformID.Size )
            {
                _LogOnNoAdsAvailable( AdType.Skippable_Video );
                return false;
            }

            _ShowSkippableVideoAd( platformID, onSkip, onFailToShow, onShow, onHide );

            _LogOnShow( AdType.Skippable_Video, platformID );

            return true;
        }

        /// <summary>
        /// This function precaches ad from all of the available ad platforms
        /// </summary>
        /// <param name="type">Ad type that has to be precached</param>
        /// <param name="onLoad">Triggered when Ad has been locally cached</param>
        /// <param name="onFailToLoad">Triggered when Ad could not be locally cached</param>
        public void PrecacheAd( AdType type, Action onLoad = null, Action onFailToLoad = null )
        {
            // Walks platform IDs 0 to 3 by cast, not the priority list, so platforms whose enum
            // value falls outside that range are never precached; unregistered IDs are skipped
            // inside _PrecacheAd.
            for (int iter = 0; iter < 4; ++iter)
            {
                // Each platform overwrites the same shared load and fail delegates, so only one
                // callback pair per ad type is kept.
                _PrecacheAd( ( AdPlatformID ) iter, type, onLoad, onFailToLoad );
            }
        }

        /// <summary>
        /// This function is used to check if a particular type of ad is available to show
        /// </summary>
        /// <param name="type">Ad type that has to be checked</param>
        /// <returns> True or false based on availablity of the ad </returns>
        public bool IsAdAvailable( AdType type )
        {
            if( _CheckForAvailableAd( type ) != AdPlatformID.Size )
                return true;

            return false;
        }

        /// <summary>
        /// This function shows the banner ad from corresponding ad platform
        /// </summary>
        private void _ShowBannerAd( AdPlatformID id, Action onClick )
        {
            AdPlatformBase adPlatform = null;

            m_adPlatformDict.TryGetValue( id, out adPlatform );

            if( adPlatform != null )
            {
                if( !adPlatform.IsAdSupported( AdType.Banner ) )
                    return;

                // Callbacks live in the static AdDelegates, so each show replaces the previous
                // caller's callbacks for that ad type.
                AdDelegates.onBanner_Clicked = onClick;

                adPlatform.ShowAd( AdType.Banner );
            }
        }

        /// <summary>
        /// This function shows the skippable ad from corresponding ad platform
        /// </summary>
        private void _ShowSkippableVideoAd( AdPlatformID id, Action onSkip, Action onFail, Action onShow = null, Action onHide = null )
        {
            AdPlatformBase adPlatform = null;

            m_adPlatformDict.TryGetValue( id, out adPlatform );

            if( adPlatform != null )
            {
                if( !adPlatform.IsAdSupported( AdType.Skippable_Video ) )
                    return;

                AdDelegates.onSkippableVideo_Skipped = onSkip;
                AdDelegates.onSkippableVideo_FailedToShow = onFail;
                AdDelegates.onSkippableVideo_Show = onShow;
                AdDelegates.onSkippableVideo_Hide = onHide;

                adPlatform.ShowAd( AdType.Skippable_Video );
            }
        }

        /// <summary>
        /// This function shows the rewarded video ad from corresponding ad platform
        /// </summary>
        private void _ShowRewardedVideoAd( AdPlatformID id, Action onSuccess, Action onSkip, Action onFail, Action onShow = null, Action onHide = null )
        {
            AdPlatformBase adPlatform = null;

            m_adPlatformDict.TryGetValue( id, out adPlatform );

            if( adPlatform != null )
            {
                if( !adPlatform.IsAdSupported( AdType.Rewarded_Video ) )
                    return;

                // All rewarded callbacks are replaced together, including with null, so a call
                // that omits one clears the earlier caller's handler.
                AdDelegates.onRewardedVideo_Success = onSuccess;
                AdDelegates.onRewardedVideo_Skipped = onSkip;
                AdDelegates.onRewardedVideo_FailedToShow = onFail;
                AdDelegates.onRewardedVideo_Show = onShow;
                AdDelegates.onRewardedVideo_Hide = onHide;

                adPlatform.ShowAd( AdType.Rewarded_Video );
            }
        }

        /// <summary>
        /// This function shows the interstitial video ad from corresponding ad platform
        /// </summary>
        private void _ShowInterstitialAd( AdPlatformID id, Action onShow, Action onClose, Action onFail )
        {
            AdPlatformBase adPlatform = null;

            m_adPlatformDict.TryGetValue( id, out adPlatform );

            if( adPlatform != null )
            {
                if( !adPlatform.IsAdSupported( AdType.Interstitial ) )
                    return;

                AdDelegates.onInterstitial_Closed = onClose;
                AdDelegates.onInterstitial_FailedToShow = onFail;
                AdDelegates.onInterstitial_Show = onShow;

                adPlatform.ShowAd( AdType.Interstitial );
            }
        }

        /// <summary>
        /// This function precaches the ad for corresponding ad platform
        /// </summary>
        private void _PrecacheAd( AdPlatformID id, AdType type, Action onLoad = null, Action onFail = null )
        {
            AdPlatformBase adPlatform = null;

            m_adPlatformDict.TryGetValue( id, out adPlatform );

            if( adPlatform != null )
            {
                if( !adPlatform.IsAdSupported( type ) )
                    return;

                // An ad already cached is not fetched again; onLoad is called straight away.
                if( adPlatform.IsAdAvailable( type ) )
                {
                    Debug.Log( "Ad is ready!" );
                    if( onLoad != null )
                        onLoad();
                    return;
                }

                switch( type )
                {
                    case AdType.Banner:
                        {
                            AdDelegates.onBanner_Loaded = onLoad;
                            AdDelegates.onBanner_FailedToLoad = onFail;
                        }
                        break;
                    case AdType.Interstitial:
                        {
                            AdDelegates.onInterstitial_Loaded = onLoad;
                            AdDelegates.onInterstitial_FailedToLoad = onFail;
                        }
                        break;
                    case AdType.Rewarded_Video:
                        {
                            AdDelegates.onRewardedVideo_Loaded = onLoad;
                            AdDelegates.onRewardedVideo_FailedToLoad = onFail;
                        }
                        break;
                    case AdType.Skippable_Video:
                        {
                            AdDelegates.onSkippableVideo_Loaded = onLoad;
                            AdDelegates.onSkippableVideo_FailedToLoad = onFail;
                        }
                        break;
                }
                    
                // Called even for ad types with no delegate case above; the platform decides
                // whether the type can be fetched.
                adPlatform.PrecacheAd( type );
            }
        }

        /// <summary>
        /// This function checks for available ad providers based on the priority list
        /// </summary>
        private AdPlatformID _CheckForAvailableAd( AdType typeOfAd )
        {
            // Returns the sentinel rather than throwing when the manager has not been initialized.
            if( m_priorityList == null )
                return AdPlatformID.Size;

            for( int iter = 0; iter < m_priorityList.Count; ++iter)
            {
                AdPlatformBase adPlatform = null;

                m_adPlatformDict.TryGetValue(  m_priorityList[iter], out adPlatform );

                if( adPlatform != null && adPlatform.IsAdSupported( typeOfAd ) )
                {
                    // Support is checked before availability, so a platform reporting an ad as
                    // unsupported is skipped even if one is cached.
                    if( adPlatform.IsAdAvailable( typeOfAd ) )
                        return m_priorityList[iter];
                }
            }

            return AdPlatformID.Size;
        }

        #region Debug_Logging

        private void _LogOnShow( AdType type, AdPlatformID id )
        {
            // No space is put between the type and "ad", so the message reads e.g. "Showing
            // Bannerad from Heyzap".
            Debug.Log( "Success! Showing " + type + "ad from " + id );
        }

        private void _LogOnNoAdsAvailable( AdType type )
        {
            Debug.Log( "There are no " + type + " ads available." );
        }

        #endregion

    }
}
