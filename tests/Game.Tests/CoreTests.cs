/*
 * Tests the engine layer directly rather than through the menus: the manager tree, saving and
 * reloading data, loading a resource pack, the scene stack, tap routing to buttons and
 * screenshots. Most tests call TestGame.Boot, which resets the SDK classes and runs the game to
 * the title. The data test skips booting: it resets EngineHost and points DataPath at a fresh
 * folder. Every test reads and changes static game state, which is why the assembly turns off
 * parallel test runs.
 */
using System.IO;
using PRIRORA.UI;
using UnityEngine;
using Xunit;

public class CoreTests
{
    /// <summary>
    /// A scene that records what the scene manager does to it.
    /// </summary>
    class ProbeScene : Scene
    {
        /// <summary>
        /// Each hook below bumps its own counter, so a test can tell how many times the scene
        /// manager called each one on this scene.
        /// </summary>
        public int inits, pauses, unpauses, disposes;
        protected override void _InitializeScene(params object[] param) { inits++; }
        /// <summary>
        /// Initialization counts as done once the scene has a Root object, so a ProbeScene has
        /// nothing of its own to load.
        /// </summary>
        protected override bool _HasInitializeScene() { return Root != null; }
        protected override void _PauseScene() { pauses++; }
        protected override void _UnpauseScene() { unpauses++; }
        protected override void _DisposeScene() { disposes++; }
    }

    /// <summary>
    /// A manager that leaves its parent while it updates.
    /// </summary>
    class Leaver : Manager
    {
        /// <summary>
        /// The child detaches itself while its parent is still going through its children, so the
        /// parent's child list changes mid-update.
        /// </summary>
        protected override void _Update(float dt) { RemoveParent(); }
    }

    [Fact]
    public void ManagerTreeMovesAChildAndKeepsUpdatingWhenOneLeaves()
    {
        Manager a = new Manager(), b = new Manager();
        Leaver c = new Leaver(), d = new Leaver();
        // After c is moved from a to b, a is asserted to report null rather than an empty list, so
        // a parent left with no children has no list at all.
        c.SetParent(a);
        c.SetParent(b);
        d.SetParent(b);
        Assert.Null(a.Children);

        b.Update(0.0f);
        Assert.Null(c.Parent);
        Assert.Equal(new Manager[] { d }, b.Children);
    }

    [Fact]
    public void DataManagerSavesAndAFreshOneReadsItBack()
    {
        // Reset clears the engine state, and the new data folder is unique, so no earlier save can
        // be read. The folder is created before any manager is made.
        EngineHost.Reset();
        EngineHost.DataPath = TestGame.NewDataDir();
        Directory.CreateDirectory(EngineHost.DataPath);

        // A new DataManager on an empty folder starts from defaults, which is why the total stars
        // are zero.
        DataManager data = UtilityLib.CreateManager<DataManager>(new Manager());
        Assert.Equal(0, data.TotalStars);
        data.SaveCoins(123);
        data.SaveHighScore(45);
        data.SaveLanguageIndex((int)LanguageManager.LanguageID.Kor);
        data.SaveBGMOn(false);
        data.SaveSoundOn(false);
        data.UnlockChar(7);
        // The Save calls only change the in-memory copy. SaveToDevice writes the file that the
        // second manager reads back.
        data.SaveToDevice();

        // This manager loads from the file just written, so every value must survive the write,
        // the encryption and the read.
        DataManager read = UtilityLib.CreateManager<DataManager>(new Manager());
        Assert.Equal(123, read.GetCoins());
        Assert.Equal(45, read.GetHighScore());
        Assert.Equal((int)LanguageManager.LanguageID.Kor, read.GetLanguageIndex());
        Assert.False(read.GetBGMOn());
        Assert.False(read.GetSoundOn());
        Assert.True(read.HasUnlockedChar(7));
        // Character 8 was never unlocked, which shows that unlocks are kept per index.
        Assert.False(read.HasUnlockedChar(8));

        // Data shorter than the keys round-trips too.
        byte[] small = { 1, 2, 3 };
        Assert.Equal(small, EncryptionLib.DecryptSaveData(EncryptionLib.EncryptSaveData(small)));

        // A save that cannot be read is kept aside before a new one is written.
        string file = Assert.Single(Directory.GetFiles(EngineHost.DataPath));
        // Keeping only the first 10 bytes makes a save that cannot be read back.
        byte[] cut = File.ReadAllBytes(file)[..10];
        File.WriteAllBytes(file, cut);
        // Building a manager over the cut file copies it byte for byte to the same name with
        // ".bak" added.
        UtilityLib.CreateManager<DataManager>(new Manager());
        Assert.Equal(cut, File.ReadAllBytes(file + ".bak"));
    }

    [Fact]
    public void ResourceLoaderLoadsThePackOverFramesAndHandsOutNewInstances()
    {
        TestGame.Boot();
        // The pack is unloaded first, so GetResource returning null proves nothing is left over
        // from the boot.
        ResourceLoader.UnloadResourcePack(ResourcePack.GameScene);
        Assert.Null(ResourceLoader.GetResource(PrefabID.Ball));

        ResourceLoader.LoadResourcePack(ResourcePack.GameScene);
        ResourceLoader.LoadResourcePack(ResourcePack.GameScene);    // asked again while loading
        // Right after the request the pack is not loaded yet, because loading is spread over later
        // frames.
        Assert.False(ResourceLoader.HasFinishedLoading);
        int frames = 0;
        TestGame.RunUntil(() => { frames++; return ResourceLoader.HasFinishedLoading; });
        // Needing more than one frame shows the load did not finish in a single step.
        Assert.True(frames > 1);

        GameObject a = ResourceLoader.GetResource(PrefabID.Ball);
        GameObject b = ResourceLoader.GetResource(PrefabID.Ball);
        Assert.NotNull(a);
        // Each GetResource call returns a new instance, and each instance is put under the current
        // scene's root.
        Assert.NotSame(a, b);
        Assert.Same(SceneManager.Instance.CurrentScene.Root.transform, a.transform.parent);
    }

    [Fact]
    public void SceneManagerPushReplaceAndExitKeepTheStack()
    {
        TestGame.Boot();
        SceneManager scenes = SceneManager.Instance;
        // The stack depth is read after Boot, because booting has already pushed scenes, and later
        // depths are checked relative to it.
        int depth = scenes.StackIndex;

        // A pushed scene finishes loading over later frames, so the test waits for HasInitialized
        // before the next push.
        scenes.SetCurrentSceneChild<ProbeScene>();
        ProbeScene first = (ProbeScene)scenes.CurrentScene;
        TestGame.RunUntil(() => first.HasInitialized());
        scenes.SetCurrentSceneChild<ProbeScene>();
        ProbeScene second = (ProbeScene)scenes.CurrentScene;
        TestGame.RunUntil(() => second.HasInitialized());
        Assert.Equal(depth + 2, scenes.StackIndex);
        // Pushing the second scene paused the first one once.
        Assert.Equal(1, first.pauses);

        // Replacing the top scene disposes the second scene, takes it out of first's children and
        // gives the new scene first as its parent. The stack depth stays at depth + 2.
        scenes.ReplaceCurrentScene<ProbeScene>();
        ProbeScene replaced = (ProbeScene)scenes.CurrentScene;
        TestGame.RunUntil(() => replaced.HasInitialized());
        Assert.Equal(1, second.disposes);
        Assert.DoesNotContain(second, first.Children);
        Assert.Equal(depth + 2, scenes.StackIndex);
        Assert.Same(first, replaced.Parent);

        // Exiting returns to first, unpauses it and lowers the depth by one.
        scenes.ExitCurrentScene();
        Assert.Same(first, scenes.CurrentScene);
        Assert.Equal(1, first.unpauses);
        Assert.Equal(depth + 1, scenes.StackIndex);

        // A child left while it is still loading does not initialize its parent again.
        scenes.SetCurrentSceneChild<ProbeScene>();
        scenes.ExitCurrentScene();
        // Running 0.1 s lets any leftover loading frames play out before the init count is
        // checked.
        EngineHost.Run(0.1f);
        Assert.Equal(1, first.inits);
    }

    [Fact]
    public void UIManagerSendsATapToTheButtonItBeganAndEndedOn()
    {
        TestGame.Boot();
        SceneManager.Instance.SetCurrentSceneChild<ProbeScene>();
        Scene scene = SceneManager.Instance.CurrentScene;
        TestGame.RunUntil(() => scene.HasInitialized());
        // A scene runs only from the frame after it initializes, so one more step makes it ready
        // to take taps.
        EngineHost.Step();

        int left = 0, right = 0;
        GameObject a = new GameObject("left");
        // Both boxes are 100 wide and centred at x = -60 and x = 60, so their edges sit at -10 and
        // 10 with a gap between them.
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

        // A button registered as an element is pressed like the others, also with the camera
        // zoomed out.
        int element = 0;
        GameObject c = new GameObject("element");
        c.AddComponent<BoxCollider2D>().size = new Vector2(100.0f, 100.0f);
        c.transform.position = new Vector3(0.0f, 300.0f, 0.0f);
        // This button is registered with AddUIElement instead of AddDefaultButton.
        scene.UIManager.AddUIElement(new UIButton(c.transform, () => element++));
        TestGame.Tap(c.transform);
        // Doubling orthographicSize halves the world-to-screen scale. Tap converts through the
        // camera, so the tap at (-300, 300) still lands on the button.
        UICamera.Instance.camera.orthographicSize *= 2.0f;
        c.transform.position = new Vector3(-300.0f, 300.0f, 0.0f);
        TestGame.Tap(c.transform);
        // Two presses: one at the normal zoom and one zoomed out.
        Assert.Equal(2, element);

        // A list of one item is at its start.
        GameObject list = new GameObject("list");
        list.AddComponent<BoxCollider2D>();
        UIScroller scroller = new UIScroller(list.transform, new[] { new GameObject("item").transform },
                                             UIScroller.ScrollTypes.LEFT_TO_RIGHT);
        Assert.Equal(0.0f, scroller.PositionPercentage);
    }

    [Fact]
    public void EachScreenshotRequestIsAnsweredWithItsOwnCapture()
    {
        TestGame.Boot();
        Texture2D whole = null, part = null;
        // The whole-screen request is finished before the partial one is made, so each callback
        // gets its own texture.
        UILib.CreateScreenshot(t => whole = t);
        TestGame.RunUntil(() => whole != null);
        UILib.CreateScreenshot(new Vector2(400.0f, 640.0f), new Vector2(100.0f, 100.0f), t => part = t);
        TestGame.RunUntil(() => part != null);
        // The full capture is as wide as the screen, 800, while the partial one matches the
        // 100-wide area asked for.
        Assert.Equal(800, whole.width);
        Assert.Equal(100, part.width);
    }
}
