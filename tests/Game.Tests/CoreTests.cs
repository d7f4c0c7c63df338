using System.IO;
using UnityEngine;
using Xunit;

public class CoreTests
{
    /// <summary>
    /// A scene that records what the scene manager does to it.
    /// </summary>
    class ProbeScene : Scene
    {
        public int pauses, unpauses, disposes;
        protected override bool _HasInitializeScene() { return Root != null; }
        protected override void _PauseScene() { pauses++; }
        protected override void _UnpauseScene() { unpauses++; }
        protected override void _DisposeScene() { disposes++; }
    }

    [Fact]
    public void DataManagerSavesAndAFreshOneReadsItBack()
    {
        EngineHost.Reset();
        EngineHost.DataPath = TestGame.NewDataDir();
        Directory.CreateDirectory(EngineHost.DataPath);

        DataManager data = UtilityLib.CreateManager<DataManager>(new Manager());
        data.SaveCoins(123);
        data.SaveHighScore(45);
        data.SaveLanguageIndex((int)LanguageManager.LanguageID.Kor);
        data.SaveBGMOn(false);
        data.SaveSoundOn(false);
        data.UnlockChar(7);
        data.SaveToDevice();

        DataManager read = UtilityLib.CreateManager<DataManager>(new Manager());
        Assert.Equal(123, read.GetCoins());
        Assert.Equal(45, read.GetHighScore());
        Assert.Equal((int)LanguageManager.LanguageID.Kor, read.GetLanguageIndex());
        Assert.False(read.GetBGMOn());
        Assert.False(read.GetSoundOn());
        Assert.True(read.HasUnlockedChar(7));
        Assert.False(read.HasUnlockedChar(8));
    }

    [Fact]
    public void ResourceLoaderLoadsThePackOverFramesAndHandsOutNewInstances()
    {
        TestGame.Boot();
        ResourceLoader.UnloadResourcePack(ResourcePack.GameScene);
        Assert.Null(ResourceLoader.GetResource(PrefabID.Ball));

        ResourceLoader.LoadResourcePack(ResourcePack.GameScene);
        Assert.False(ResourceLoader.HasFinishedLoading);
        int frames = 0;
        TestGame.RunUntil(() => { frames++; return ResourceLoader.HasFinishedLoading; });
        Assert.True(frames > 1);

        GameObject a = ResourceLoader.GetResource(PrefabID.Ball);
        GameObject b = ResourceLoader.GetResource(PrefabID.Ball);
        Assert.NotNull(a);
        Assert.NotSame(a, b);
        Assert.Same(SceneManager.Instance.CurrentScene.Root.transform, a.transform.parent);
    }

    [Fact]
    public void SceneManagerPushReplaceAndExitKeepTheStack()
    {
        TestGame.Boot();
        SceneManager scenes = SceneManager.Instance;
        int depth = scenes.StackIndex;

        scenes.SetCurrentSceneChild<ProbeScene>();
        ProbeScene first = (ProbeScene)scenes.CurrentScene;
        TestGame.RunUntil(() => first.HasInitialized());
        scenes.SetCurrentSceneChild<ProbeScene>();
        ProbeScene second = (ProbeScene)scenes.CurrentScene;
        TestGame.RunUntil(() => second.HasInitialized());
        Assert.Equal(depth + 2, scenes.StackIndex);
        Assert.Equal(1, first.pauses);

        scenes.ReplaceCurrentScene<ProbeScene>();
        ProbeScene replaced = (ProbeScene)scenes.CurrentScene;
        TestGame.RunUntil(() => replaced.HasInitialized());
        Assert.Equal(1, second.disposes);
        Assert.Equal(depth + 2, scenes.StackIndex);
        Assert.Same(first, replaced.Parent);

        scenes.ExitCurrentScene();
        Assert.Same(first, scenes.CurrentScene);
        Assert.Equal(1, first.unpauses);
        Assert.Equal(depth + 1, scenes.StackIndex);
    }

    [Fact]
    public void UIManagerSendsATapToTheButtonItBeganAndEndedOn()
    {
        TestGame.Boot();
        SceneManager.Instance.SetCurrentSceneChild<ProbeScene>();
        Scene scene = SceneManager.Instance.CurrentScene;
        TestGame.RunUntil(() => scene.HasInitialized());
        EngineHost.Step();

        int left = 0, right = 0;
        GameObject a = new GameObject("left");
        a.AddComponent<BoxCollider2D>().size = new Vector2(100.0f, 100.0f);
        a.transform.position = new Vector3(-60.0f, 0.0f, 0.0f);
        GameObject b = new GameObject("right");
        b.AddComponent<BoxCollider2D>().size = new Vector2(100.0f, 100.0f);
        b.transform.position = new Vector3(60.0f, 0.0f, 0.0f);
        a.transform.AddDefaultButton(() => left++);
        b.transform.AddDefaultButton(() => right++);

        TestGame.Tap(a.transform);
        Assert.Equal(1, left);
        Assert.Equal(0, right);

        // A touch that begins on one button and ends on the other presses neither.
        Player.Drag(-60.0f + 400.0f, 640.0f, 60.0f + 400.0f, 640.0f);
        Assert.Equal(1, left);
        Assert.Equal(0, right);
    }
}
