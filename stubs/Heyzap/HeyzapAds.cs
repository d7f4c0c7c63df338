// Stand-in for the Heyzap ads SDK: HeyzapAds (start, remote data, test suite). There is no ad
// network here: fetched ads become "available" on a later frame and shown ads report "show", then
// their result and "hide" (see HZStandIn.cs). A test picks the outcome with StandInShowResult.
using System.Collections.Generic;

/// <summary>What the stand-in reports when an ad is shown.</summary>
public enum HZStandInResult
{
    /// <summary>"show", then ("incentivized_result_complete" for incentivized ads) and "hide".</summary>
    Complete,
    /// <summary>"show", then ("incentivized_result_incomplete" for incentivized ads) and "hide".</summary>
    Skip,
    /// <summary>"failed" only.</summary>
    Fail
}

/// <summary>Called with (adState, adTag), e.g. ("available", "default").</summary>
public delegate void HZDisplayListener(string adState, string adTag);

public static class HeyzapAds
{
    public const int FLAG_NO_OPTIONS = 0;

    /// <summary>Test knob: the outcome of every later show. Default Complete.</summary>
    public static HZStandInResult StandInShowResult = HZStandInResult.Complete;

    public static void start(string publisherId, int options)
    {
        HZStandIn.Print("start " + publisherId);
    }

    /// <summary>No remote data is configured: always "{}".</summary>
    public static string getRemoteData()
    {
        return "{}";
    }

    public static void showMediationTestSuite()
    {
        HZStandIn.Print("mediation test suite (not available in the stand-in)");
    }

    /// <summary>Test helper: forgets fetched ads and pending reports and restores the default
    /// knobs. Listeners stay set.</summary>
    public static void StandInReset()
    {
        StandInShowResult = HZStandInResult.Complete;
        HZStandIn.Reset();
    }
}
