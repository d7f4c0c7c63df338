using UnityEngine;
using Xunit;
using LanguageID = LanguageManager.LanguageID;

/// <summary>
/// The shop, options, language and quit menus, played through the game as the player boots it.
/// </summary>
public class MenuTests
{
    /// <summary>
    /// Boots to the title and runs a few frames more: the scene manager starts running a scene the
    /// frame after it has initialized, and a tap before that is lost.
    /// </summary>
    static void Boot(string dir = null)
    {
        TestGame.Boot(dir);
        EngineHost.Run(0.1f);
    }

    /// <summary>
    /// Runs until a T is the initialized, running scene on screen and returns its first screen
    /// object.
    /// </summary>
    static Transform Shown<T>() where T : Scene
    {
        TestGame.RunUntil(() => SceneManager.Instance.CurrentScene is T && SceneManager.Instance.CurrentScene.Root != null
                                && SceneManager.Instance.CurrentScene.HasInitialized());
        EngineHost.Run(0.1f);
        return SceneManager.Instance.CurrentScene.Root.transform.GetChild(0);
    }

    static Transform OpenFromTitle<T>(string button) where T : Scene
    {
        TestGame.Tap(TitleManager.Instance.TitleObj, button);
        return Shown<T>();
    }

    static string Text(Transform screen, string path)
    {
        return screen.FindChild(path).GetComponent<TextMesh>().text;
    }

    /// <summary>
    /// Opens the shop from the title and drags the list until the character is in the middle.
    /// </summary>
    static Transform OpenShopAt(int character)
    {
        Transform shop = OpenFromTitle<ShopScene>("costume");
        for (int i = 0; i < 30 && Text(shop, "Nameplate/text") != GameParam.names[character]; i++)
        {
            Player.Drag(700.0f, 500.0f, 580.0f, 500.0f);
        }
        Assert.Equal(GameParam.names[character], Text(shop, "Nameplate/text"));
        return shop;
    }

    [Fact]
    public void BuyingWithCoinsUnlocksTheCharacterAndSavesItAndThePlayerCanPlayIt()
    {
        string dir = TestGame.NewDataDir();
        Boot(dir);
        GameManager.Instance.Gold = 150;
        Transform shop = OpenShopAt(13);

        TestGame.Tap(shop.FindChild("gold"));
        Assert.Equal(50, GameManager.Instance.Gold);
        Assert.Equal("50", Text(shop, "coins/text"));
        Assert.True(shop.FindChild("play").gameObject.activeInHierarchy);

        TestGame.Tap(shop.FindChild("play"));
        Assert.Same(GameScene.m_scene, SceneManager.Instance.CurrentScene);
        Assert.Equal(13, GameManager.Instance.CurrentCharacterIndex);
        Assert.Contains("[Audio] play BGM-Neanderthal", TestGame.Log.ToString());

        Boot(dir);
        Assert.Equal(50, GameManager.Instance.Gold);
        Assert.True(DataManager.Instance.HasUnlockedChar(13));
        Assert.Equal(13, GameManager.Instance.CurrentCharacterIndex);
    }

    [Fact]
    public void AMoneyPurchaseOnTheUnpaidStoreUnlocksNothingAndARestoreFindsNothing()
    {
        Boot();
        Transform shop = OpenShopAt(1);

        TestGame.Tap(shop.FindChild("money"));
        Assert.Contains("market purchase cancelled", TestGame.Log.ToString());
        Assert.False(GameParam.unlockedCharacters[1]);
        Assert.False(DataManager.Instance.HasUnlockedChar(1));
        Assert.False(shop.FindChild("play").gameObject.activeSelf);

        // The money button ignores taps for a second, as leaving the app would.
        EngineHost.Run(1.1f);
        TestGame.Tap(shop.FindChild("restore"));
        Transform popup = Shown<ShopScene>();
        Assert.Equal(TextParam.NoItemsText(LanguageID.Eng), Text(popup, "text"));

        Player.Tap(400.0f, 640.0f);
        shop = Shown<ShopScene>();
        EngineHost.InternetReachable = false;
        TestGame.Tap(shop.FindChild("restore"));
        Assert.Equal(TextParam.NoInternetText(LanguageID.Eng), Text(Shown<ShopScene>(), "text"));
        Assert.False(GameParam.unlockedCharacters[1]);
    }

    [Fact]
    public void TheMusicToggleStopsAndRestartsTheMusicAndIsSaved()
    {
        string dir = TestGame.NewDataDir();
        Boot(dir);
        Assert.True(SoundManager.Instance.IsBGMPlaying());
        Transform options = OpenFromTitle<OptionsScene>("settings");

        TestGame.Tap(options.FindChild("music"));
        Assert.False(SoundManager.Instance.IsBGMPlaying());
        Assert.False(DataManager.Instance.GetBGMOn());
        TestGame.Tap(options.FindChild("music"));
        Assert.True(SoundManager.Instance.IsBGMPlaying());
        TestGame.Tap(options.FindChild("music"));
        Player.Back();
        Assert.Same(GameScene.m_scene, SceneManager.Instance.CurrentScene);

        Boot(dir);
        Assert.False(DataManager.Instance.GetBGMOn());
        Assert.False(SoundManager.Instance.IsBGMPlaying());
    }

    [Fact]
    public void PickingALanguageSavesItAndRebuildsTheTitleInIt()
    {
        string dir = TestGame.NewDataDir();
        Boot(dir);
        Transform language = OpenFromTitle<LanguageScene>("language");

        TestGame.Tap(language.FindChild("button root/fra"));
        Assert.Same(GameScene.m_scene, SceneManager.Instance.CurrentScene);
        Assert.Equal((int)LanguageID.Fra, DataManager.Instance.GetLanguageIndex());
        Transform title = TitleManager.Instance.TitleObj.transform;
        Assert.Same(GameScene.m_scene.Root.transform, title.parent);
        Assert.Equal(TextParam.PlayText(LanguageID.Fra), Text(title, "play/text over"));

        Transform options = OpenFromTitle<OptionsScene>("settings");
        Assert.Equal(TextParam.OptionsText(LanguageID.Fra), Text(options, "options text"));

        Boot(dir);
        Assert.Equal(TextParam.PlayText(LanguageID.Fra), Text(TitleManager.Instance.TitleObj.transform, "play/text over"));
    }

    [Fact]
    public void YesOnTheQuitDialogQuitsAndARestartInTheSameFolderKeepsTheProgress()
    {
        string dir = TestGame.NewDataDir();
        Boot(dir);
        GameManager.Instance.ChangeCharacter(5, true);
        // Kept in memory only: quitting has to write them.
        DataManager data = DataManager.Instance;
        data.SaveCoins(42);
        data.SaveHighScore(17);
        data.SaveLanguageIndex((int)LanguageID.Ger);
        data.SaveSoundOn(false);
        data.SaveBGMOn(false);
        bool[] unlocked = data.GetUnlockedChars();
        unlocked[5] = true;
        data.SaveUnlockedChars(unlocked);

        Player.Back();
        Transform quit = Shown<QuitScene>();
        Assert.Equal(TextParam.QuitText(LanguageID.Ger), Text(quit, "text"));
        TestGame.Tap(quit.FindChild("no"));
        Assert.Same(GameScene.m_scene, SceneManager.Instance.CurrentScene);
        Player.Back();
        TestGame.Tap(Shown<QuitScene>().FindChild("yes"));
        Assert.True(EngineHost.QuitRequested);

        Boot(dir);
        Assert.Equal(42, GameManager.Instance.Gold);
        Assert.Equal(17, DataManager.Instance.GetHighScore());
        Assert.Equal(5, GameManager.Instance.CurrentCharacterIndex);
        Assert.Equal(TextParam.PlayText(LanguageID.Ger), Text(TitleManager.Instance.TitleObj.transform, "play/text over"));
        Assert.False(DataManager.Instance.GetSoundOn());
        Assert.False(DataManager.Instance.GetBGMOn());
        Assert.True(GameParam.unlockedCharacters[5]);
    }
}
