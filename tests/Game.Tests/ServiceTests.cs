/*
 * Checks the ad, store, Facebook and analytics integrations through their manager classes. It
 * asserts on what the SDK classes record: the engine log, their request lists and their logged
 * events, all of which TestGame.Boot resets.
 */
using System.Collections.Generic;
using Facebook;
using FlurryAnalytics;
using MATSDK;
using PRIRORA.Ads;
using PRIRORA.Analytics;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class ServiceTests
{
    [Fact]
    public void BootReachesTheTitleWithItsMusic()
    {
        TestGame.Boot();
        string log = TestGame.Log.ToString();
        // The splash scene is logged before the loading scene.
        Assert.True(log.IndexOf("[Scene] SplashScene") < log.IndexOf("[Scene] LoadingScene"));
        Assert.NotNull(TitleManager.Instance.TitleObj);
        // A fresh data folder starts the title with 0 coins.
        Assert.Equal("0", TitleManager.Instance.TitleObj.transform.FindChild("coins/text").GetComponent<TextMesh>().text);
        Assert.Contains("[Audio] play BGM-General", log);
    }

    [Fact]
    public void ABannerShowsAndARewardedVideoRunsTheSuccessOrTheSkipCallback()
    {
        TestGame.Boot();
        Assert.True(AdManager.Instance.ShowBannerAd());
        Assert.Contains("[Heyzap] show banner", TestGame.Log.ToString());

        // Runs once with a completed video and once with a skipped one, precaching before each run
        // and waiting until the video is available.
        foreach (HZStandInResult result in new[] { HZStandInResult.Complete, HZStandInResult.Skip })
        {
            HeyzapAds.StandInShowResult = result;
            AdManager.Instance.PrecacheAd(AdType.Rewarded_Video);
            TestGame.RunUntil(() => AdManager.Instance.IsAdAvailable(AdType.Rewarded_Video));
            int success = 0, skip = 0;
            Assert.True(AdManager.Instance.ShowRewardedVideoAd(() => success++, () => skip++));
            TestGame.RunUntil(() => success + skip > 0);
            // 0.1 s more gives time for a second, unwanted callback to show up before the counts
            // are checked.
            EngineHost.Run(0.1f);
            Assert.Equal(result == HZStandInResult.Complete ? 1 : 0, success);
            Assert.Equal(result == HZStandInResult.Skip ? 1 : 0, skip);
        }
    }

    [Fact]
    public void AMoneyPurchaseUnlocksOnlyWhatTheStoreGranted()
    {
        TestGame.Boot();
        List<int> bought = new List<int>();
        // Nothing has been granted by the store yet, so the purchase callback never runs.
        SoomlaIAPManager.Instance.BuyItem(3, id => bought.Add(id));
        EngineHost.Run(0.1f);
        Assert.Empty(bought);

        // Goods hold characters 1 to 19, so the fourth is character 4.
        StoreInventory.GiveItem(new SoomlaStoreAssets().GetGoods()[3].ItemId, 1);
        // Once the goods item is given, the purchase calls back with 4 right away, with no frames
        // run in between.
        SoomlaIAPManager.Instance.BuyItem(4, id => bought.Add(id));
        Assert.Equal(new[] { 4 }, bought);
    }

    [Fact]
    public void FacebookLogsInAndPublishesThePost()
    {
        TestGame.Boot();
        List<string> reports = new List<string>();
        // The delegate records only the type and state of each report, so the assert below checks
        // the order: login first, then publish.
        FacebookManager.Instance.SetFBDelegate((type, state, message) => reports.Add(type + " " + state));
        FacebookManager.Instance.CallFBLogin();
        EngineHost.Run(0.1f);
        FBPost post = FBData.CreatePost(12, 0, LanguageManager.LanguageID.Eng, true);
        FacebookManager.Instance.CallFBPublishPost(post);
        EngineHost.Run(0.1f);

        Assert.Equal(new[] { "LOGIN SUCCESS", "PUBLISH_POST SUCCESS" }, reports);
        // The published request carries the post's link.
        Assert.Contains(FB.StandInRequests, r => r.Contains(post.LinkURL));
    }

    [Fact]
    public void AnalyticsEventsReachTheTrackingPlatforms()
    {
        TestGame.Boot();
        // One TrackEvent call reaches both Flurry and MAT under the same event name.
        AnalyticsManager.Instance.TrackEvent("TEST_EVENT");
        Assert.Contains(Flurry.LoggedEvents, e => e.Key == "TEST_EVENT");
        Assert.Contains(MATBinding.MeasuredEvents, e => e == "TEST_EVENT");
    }
}
