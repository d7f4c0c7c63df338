namespace PRIRORA.Ads
{
    /// <summary>
    /// The kinds of ad the AdManager can precache and show. Each platform reports through
    /// IsAdSupported which of them it serves.
    /// </summary>
    public enum AdType
    {
        Banner = 0,
        Interstitial,
        Rewarded_Video,
        Skippable_Video,
        Offerwall
    }
}
