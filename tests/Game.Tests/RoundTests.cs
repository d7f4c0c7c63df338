using System.Text.RegularExpressions;
using GooglePlayGames;
using PRIRORA.Ads;
using UnityEngine;
using Xunit;

/// <summary>
/// A round, the last chance and the results screen, played through the game as the
/// player boots it.
/// </summary>
public class RoundTests
{
    static GameManager Game { get { return GameManager.Instance; } }

    static Transform Ball { get { return GameObject.Find("ball-lowres(Clone)").transform; } }

    /// <summary>
    /// Play on the title, then runs the scroll until the round starts.
    /// </summary>
    static void StartRound()
    {
        Player.Run(0.5f);
        TestGame.Tap(TitleManager.Instance.TitleObj.transform.FindChild("play"));
        TestGame.RunUntil(() => Game.CurrentState == GameManager.State.GAME);
    }

    /// <summary>
    /// Runs until the ball falls below the height given (world units before the aspect scale).
    /// </summary>
    static void FallTo(float height)
    {
        float prev = Ball.position.y;
        TestGame.RunUntil(() =>
        {
            float y = Ball.position.y;
            bool done = y < prev && y < height * Main.Instance.AspectScale.y;
            prev = y;
            return done;
        }, 3.0f);
    }

    /// <summary>
    /// Taps the play field while the falling ball is in the hit window (-525 to -485).
    /// </summary>
    static void Bounce()
    {
        FallTo(-490.0f);
        Player.Tap(400.0f, 400.0f);
    }

    [Fact]
    public void ARoundScoresTheTapsInTheWindowAndEndsOnAMissWithTheResults()
    {
        string dir = TestGame.NewDataDir();
        TestGame.Boot(dir);
        StartRound();

        Player.Tap(400.0f, 400.0f);    // the first tap only launches the ball
        Assert.Equal(0, Game.BounceCount);
        for (int i = 0; i < 3; i++)
        {
            Bounce();
        }
        FallTo(-400.0f);               // a tap above the window does not bounce
        Player.Tap(400.0f, 400.0f);
        Assert.Equal(3, Game.BounceCount);
        Assert.Equal(3, Regex.Matches(TestGame.Log.ToString(), "play SFX-ballbounce").Count);

        Transform results = TestGame.Shown<ResultsScene>();
        Assert.Equal(GameManager.BallPosition.GAMEOVER, Game.BallPos);
        Assert.Equal("3", TestGame.Text(results, "frame/score"));
        Assert.Equal("3", TestGame.Text(results, "coins/text"));

        TestGame.Boot(dir);
        Assert.Equal(3, DataManager.Instance.GetCoins());
        Assert.Equal(3, DataManager.Instance.GetHighScore());
    }

    /// <summary>
    /// Plays rounds of 5 bounces until the last chance shows. It comes on a 30% roll once a
    /// rewarded video is ready, so rounds are replayed until it does.
    /// </summary>
    static void PlayUntilTheLastChance()
    {
        for (int round = 0; Game.CurrentState != GameManager.State.CHANCE; round++)
        {
            Assert.True(round < 40, "no last chance in 40 rounds");
            if (Game.CurrentState != GameManager.State.GAME)
            {
                TestGame.Tap(TestGame.Shown<ResultsScene>().FindChild("play"));
                Player.Run(0.5f);      // the swing pose of the miss still blocks taps
            }
            Player.Tap(400.0f, 400.0f);
            for (int i = 0; i < 5; i++)
            {
                Bounce();
            }
            TestGame.RunUntil(() => Game.CurrentState != GameManager.State.GAME);
        }
    }

    [Fact]
    public void YesOnTheLastChanceContinuesTheRoundWithTheScoreKept()
    {
        TestGame.Boot();
        StartRound();

        // A video gone by the time yes is pressed ends the round after a message.
        PlayUntilTheLastChance();
        HeyzapAds.StandInReset();
        TestGame.Tap(GameObject.Find("LastChance(Clone)").transform.FindChild("yes"));
        Assert.Equal(GameManager.State.LAST_CHANCE_CONFIRMATION_FAILED, Game.CurrentState);
        Player.Tap(400.0f, 400.0f);
        TestGame.Shown<ResultsScene>();

        PlayUntilTheLastChance();
        TestGame.Tap(GameObject.Find("LastChance(Clone)").transform.FindChild("yes"));
        TestGame.RunUntil(() => Game.CurrentState == GameManager.State.LAST_CHANCE_CONFIRMATION);
        Player.Tap(400.0f, 400.0f);    // taps the confirmation away
        Assert.Equal(GameManager.State.GAME, Game.CurrentState);
        Assert.Equal(5, Game.BounceCount);

        Player.Run(0.5f);
        Player.Tap(400.0f, 400.0f);
        Bounce();
        Assert.Equal(6, Game.BounceCount);
    }

    [Fact]
    public void TheVideoForCoinsAddsTheCoinsAndSavesThem()
    {
        string dir = TestGame.NewDataDir();
        TestGame.Boot(dir);
        StartRound();
        Player.Tap(400.0f, 400.0f);
        Bounce();
        Transform results = TestGame.Shown<ResultsScene>();
        TestGame.RunUntil(() => AdManager.Instance.IsAdAvailable(AdType.Rewarded_Video));

        TestGame.Tap(results.FindChild("ad"));
        TestGame.RunUntil(() => Game.CurrentState == GameManager.State.AD_CONFIRMATION);
        int reward = Game.Gold - 1;
        Assert.InRange(reward, 15, 35);
        Assert.Equal(0, reward % 5);
        Player.Tap(400.0f, 400.0f);    // back to the results
        results = TestGame.Shown<ResultsScene>();
        Assert.Equal((1 + reward).ToString(), TestGame.Text(results, "coins/text"));

        // A video gone by the time the button is pressed shows a message, then the results again.
        Player.Run(1.0f);              // the ad button, leaving the app, blocks taps for a second
        HeyzapAds.StandInReset();
        TestGame.Tap(results.FindChild("ad"));
        Assert.Equal(GameManager.State.AD_CONFIRMATION_FAILED, Game.CurrentState);
        Player.Tap(400.0f, 400.0f);
        Assert.Equal((1 + reward).ToString(), TestGame.Text(TestGame.Shown<ResultsScene>(), "coins/text"));

        TestGame.Boot(dir);
        Assert.Equal(1 + reward, DataManager.Instance.GetCoins());
    }

    [Fact]
    public void TheFacebookButtonLogsInPostsAndReportsTheAchievement()
    {
        TestGame.Boot();
        StartRound();
        Player.Tap(400.0f, 400.0f);
        Bounce();
        Transform results = TestGame.Shown<ResultsScene>();
        Assert.False(FB.IsLoggedIn);

        TestGame.Tap(results.FindChild("fb"));
        TestGame.RunUntil(() => FB.StandInRequests.Count > 0);
        Assert.True(FB.IsLoggedIn);
        Assert.Contains("of 1 in", Assert.Single(FB.StandInRequests));
        Assert.Contains(PlayGamesPlatform.ReportedProgress,
                        p => p.Key == SocialData.ToKey(SocialData.Achievement.Social_Golfer));
    }
}
