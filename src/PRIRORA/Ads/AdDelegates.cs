using System;

namespace PRIRORA.Ads
{
    /// <summary>
    /// Callbacks shared between AdManager and the ad platforms. AdManager writes them before each
    /// precache or show, and the platform listeners call whichever is set; one slot per ad type and
    /// event, so a later caller replaces the earlier one.
    /// </summary>
    public static class AdDelegates
    {
        #region Banner

        public static Action onBanner_Loaded = null;
        public static Action onBanner_FailedToLoad = null;
        public static Action onBanner_Clicked = null;

        #endregion

        #region Interstitial

        public static Action onInterstitial_Loaded = null;
        public static Action onInterstitial_FailedToLoad = null;
        public static Action onInterstitial_Show = null;
        public static Action onInterstitial_Closed = null;
        public static Action onInterstitial_FailedToShow = null;

        #endregion

        #region Rewarded_Video

        public static Action onRewardedVideo_Loaded = null;
        public static Action onRewardedVideo_FailedToLoad = null;
        public static Action onRewardedVideo_Show = null;
        public static Action onRewardedVideo_Hide = null;
        public static Action onRewardedVideo_Success = null;
        public static Action onRewardedVideo_Skipped = null;
        public static Action onRewardedVideo_FailedToShow = null;

        #endregion

        #region Skippable_Video

        public static Action onSkippableVideo_Loaded = null;
        public static Action onSkippableVideo_FailedToLoad = null;
        public static Action onSkippableVideo_Show = null;
        public static Action onSkippableVideo_Hide = null;
        public static Action onSkippableVideo_Skipped = null;
        public static Action onSkippableVideo_FailedToShow = null;

        #endregion
    }
}
