using System;
using System.IO;
using Facebook;
using FlurryAnalytics;
using GooglePlayGames;
using MATSDK;
using PRIRORA.UI;
using Soomla.Store;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots the game through the player's own setup and drives it the way the player does.
/// </summary>
static class TestGame
{
    public static StringWriter Log;

    public static string NewDataDir()
    {
        return Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
    }

    /// <summary>
    /// Boots the game in the folder and runs it to the title screen of a new game scene.
    /// </summary>
    public static void Boot(string dataDir = null)
    {
        Log = new StringWriter();
        EngineHost.Output = Log;
        // The stand-ins keep their state in statics too: each boot starts them afresh.
        HeyzapAds.StandInReset();
        FB.StandInReset();
        SoomlaStore.StandInReset();
        PlayGamesPlatform.StandInReset();
        Flurry.StandInReset();
        MATBinding.StandInReset();
        GameScene previous = GameScene.m_scene;
        Player.Boot(dataDir ?? NewDataDir());
        RunUntil(() => GameScene.m_scene != previous && SceneManager.Instance.CurrentScene == GameScene.m_scene
                       && GameScene.m_scene.HasInitialized(), 20.0f);
        // The scene manager runs a scene from the frame after it has initialized; a tap before
        // that is lost.
        Player.Run(0.1f);
    }

    /// <summary>
    /// Runs until a T is the initialized, running scene on screen and returns its first screen
    /// object.
    /// </summary>
    public static Transform Shown<T>() where T : Scene
    {
        RunUntil(() => SceneManager.Instance.CurrentScene is T && SceneManager.Instance.CurrentScene.Root != null
                       && SceneManager.Instance.CurrentScene.HasInitialized());
        Player.Run(0.1f);
        return SceneManager.Instance.CurrentScene.Root.transform.GetChild(0);
    }

    public static string Text(Transform screen, string path)
    {
        return screen.FindChild(path).GetComponent<TextMesh>().text;
    }

    public static void RunUntil(Func<bool> done, float maxSeconds = 10.0f)
    {
        for (float t = 0.0f; !done(); t += Time.deltaTime)
        {
            Assert.True(t < maxSeconds, "timed out; log:\n" + Log);
            Player.Step();
        }
    }

    /// <summary>
    /// Taps the object where the player's screen command shows it.
    /// </summary>
    public static void Tap(Transform t)
    {
        Vector3 p = UICamera.Instance.camera.WorldToScreenPoint(t.position);
        Player.Tap(p.x, p.y);
    }
}
