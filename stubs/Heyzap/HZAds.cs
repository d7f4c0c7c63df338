// Stand-in for the Heyzap ads SDK: the ad formats the game uses (interstitial, incentivized,
// video, banner). Each one forwards to HZStandIn, which reports to the format's display listener
// on later frames.

public static class HZInterstitialAd
{
    public static void fetch(string tag) { HZStandIn.Interstitial.Fetch(tag); }
    public static bool isAvailable(string tag) { return HZStandIn.Interstitial.IsAvailable(tag); }
    public static void show(string tag) { HZStandIn.Interstitial.Show(tag); }
    public static void setDisplayListener(HZDisplayListener listener) { HZStandIn.Interstitial.Listener = listener; }
}

public static class HZIncentivizedAd
{
    public static void fetch(string tag) { HZStandIn.Incentivized.Fetch(tag); }
    public static bool isAvailable(string tag) { return HZStandIn.Incentivized.IsAvailable(tag); }
    public static void show(string tag) { HZStandIn.Incentivized.Show(tag); }
    public static void setDisplayListener(HZDisplayListener listener) { HZStandIn.Incentivized.Listener = listener; }
}

public static class HZVideoAd
{
    public static void fetch(string tag) { HZStandIn.Video.Fetch(tag); }
    public static bool isAvailable(string tag) { return HZStandIn.Video.IsAvailable(tag); }
    public static void show(string tag) { HZStandIn.Video.Show(tag); }
    public static void setDisplayListener(HZDisplayListener listener) { HZStandIn.Video.Listener = listener; }
}

public static class HZBannerAd
{
    public const string POSITION_TOP = "top";
    public const string POSITION_BOTTOM = "bottom";

    /// <summary>Prints the banner and reports "loaded" on a later frame.</summary>
    public static void show(string position) { HZStandIn.Banner.ShowBanner(position); }
    public static void setDisplayListener(HZDisplayListener listener) { HZStandIn.Banner.Listener = listener; }
}
