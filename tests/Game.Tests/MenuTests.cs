/*
 * Plays the shop, options, language and quit menus the way a player does. Each test boots, taps a
 * named child of the title object, waits with TestGame.Shown until the menu scene is running, then
 * taps and reads TextMesh children by their hierarchy path. Tests that check saving boot a second
 * time in the same data folder and read the values back from DataManager and GameManager.
 */
using UnityEngine;
using Xunit;
using LanguageID = LanguageManager.LanguageID;

/// <summary>
/// The shop, options, language and quit menus, played through the game as the player boots it.
/// </summary>
public class MenuTests
{
    /// <summary>
    /// Taps the title's child with the given name, then waits until a scene of type T is current
    /// and initialized and returns its first screen object.
    /// </summary>
    static Transform OpenFromTitle<T>(string button) where T : Scene
    {
        TestGame.Tap(TitleManager.Instance.TitleObj.transform.FindChild(button));
        return TestGame.Shown<T>();
    }

    /// <summary>
    /// Opens the shop from the title and drags the list until the character is in the middle.
    /// </summary>
    static Transform OpenShopAt(int character)
    {
        Transform shop = OpenFromTitle<ShopScene>("costume");
        // Up to 30 drags, each moving 120 screen pixels from right to left (700 to 580) at y 500,
        // stop once the nameplate shows the character's name. The assert below fails if 30 drags
        // never reached it.
        for (int i = 0; i < 30 && TestGame.Text(shop, "Nameplate/text") != GameParam.names[character]; i++)
        {
            Player.Drag(700.0f, 500.0f, 580.0f, 500.0f);
        }
        Assert.Equal(GameParam.names[character], TestGame.Text(shop, "Nameplate/text"));
        return shop;
    }

    [Fact]
    public void BuyingWithCoinsUnlocksTheCharacterAndSavesItAndThePlayerCanPlayIt()
    {
        string dir = TestGame.NewDataDir();
        TestGame.Boot(dir);
        GameManager.Instance.Gold = 150;
        Transform shop = OpenShopAt(13);

        TestGame.Tap(shop.FindChild("gold"));
        // Starting from 150 gold, the purchase leaves 50, so this character costs 100.
        Assert.Equal(50, GameManager.Instance.Gold);
        Assert.Equal("50", TestGame.Text(shop, "coins/text"));
        // The play button appears once the character is owned.
        Assert.True(shop.FindChild("play").gameObject.activeInHierarchy);

        TestGame.Tap(shop.FindChild("play"));
        // Play returns to the game scene with character 13 selected and starts its music.
        Assert.Same(GameScene.m_scene, SceneManager.Instance.CurrentScene);
        Assert.Equal(13, GameManager.Instance.CurrentCharacterIndex);
        Assert.Contains("[Audio] play BGM-Neanderthal", TestGame.Log.ToString());

        // Rebooting in the same folder brings back the gold, the unlock and the selected
        // character.
        TestGame.Boot(dir);
        Assert.Equal(50, GameManager.Instance.Gold);
        Assert.True(DataManager.Instance.HasUnlockedChar(13));
        Assert.Equal(13, GameManager.Instance.CurrentCharacterIndex);
    }

    [Fact]
    public void AMoneyPurchaseOnTheUnpaidStoreUnlocksNothingAndARestoreFindsNothing()
    {
        TestGame.Boot();
        Transform shop = OpenShopAt(1);

        // The money button goes through the store, which here cancels the purchase. Nothing is
        // unlocked in GameParam or in DataManager, and play stays hidden.
        TestGame.Tap(shop.FindChild("money"));
        Assert.Contains("market purchase cancelled", TestGame.Log.ToString());
        Assert.False(GameParam.unlockedCharacters[1]);
        Assert.False(DataManager.Instance.HasUnlockedChar(1));
        Assert.False(shop.FindChild("play").gameObject.activeSelf);

        // The money button ignores taps for a second, as leaving the app would.
        EngineHost.Run(1.1f);
        // With the internet reachable, restore shows the English "no items" popup, English being
        // the language of a fresh boot.
        TestGame.Tap(shop.FindChild("restore"));
        Transform popup = TestGame.Shown<ShopScene>();
        Assert.Equal(TextParam.NoItemsText(LanguageID.Eng), TestGame.Text(popup, "text"));

        // A tap in the middle of the screen closes the popup and brings the shop back.
        Player.Tap(400.0f, 640.0f);
        shop = TestGame.Shown<ShopScene>();
        // With the internet marked unreachable, restore shows the "no internet" text instead and
        // still unlocks nothing.
        EngineHost.InternetReachable = false;
        TestGame.Tap(shop.FindChild("restore"));
        Assert.Equal(TextParam.NoInternetText(LanguageID.Eng), TestGame.Text(TestGame.Shown<ShopScene>(), "text"));
        Assert.False(GameParam.unlockedCharacters[1]);
    }

    [Fact]
    public void TheMusicToggleStopsAndRestartsTheMusicAndIsSaved()
    {
        string dir = TestGame.NewDataDir();
        TestGame.Boot(dir);
        // The title music is already playing right after the boot.
        Assert.True(SoundManager.Instance.IsBGMPlaying());
        Transform options = OpenFromTitle<OptionsScene>("settings");

        // The first tap stops the music and saves it as off. The second starts it again. The third
        // turns it off before leaving, so the reboot checks the off state.
        TestGame.Tap(options.FindChild("music"));
        Assert.False(SoundManager.Instance.IsBGMPlaying());
        Assert.False(DataManager.Instance.GetBGMOn());
        TestGame.Tap(options.FindChild("music"));
        Assert.True(SoundManager.Instance.IsBGMPlaying());
        TestGame.Tap(options.FindChild("music"));
        Player.Back();
        Assert.Same(GameScene.m_scene, SceneManager.Instance.CurrentScene);

        // After a reboot the saved off setting is read back and no music starts.
        TestGame.Boot(dir);
        Assert.False(DataManager.Instance.GetBGMOn());
        Assert.False(SoundManager.Instance.IsBGMPlaying());
    }

    [Fact]
    public void PickingALanguageSavesItAndRebuildsTheTitleInIt()
    {
        string dir = TestGame.NewDataDir();
        TestGame.Boot(dir);
        Transform language = OpenFromTitle<LanguageScene>("language");

        // Picking French returns to the game scene and saves the index. The title is rebuilt under
        // the game scene's root with its text in French.
        TestGame.Tap(language.FindChild("button root/fra"));
        Assert.Same(GameScene.m_scene, SceneManager.Instance.CurrentScene);
        Assert.Equal((int)LanguageID.Fra, DataManager.Instance.GetLanguageIndex());
        Transform title = TitleManager.Instance.TitleObj.transform;
        Assert.Same(GameScene.m_scene.Root.transform, title.parent);
        Assert.Equal(TextParam.PlayText(LanguageID.Fra), TestGame.Text(title, "play/text over"));

        // A menu opened afterwards is also in French.
        Transform options = OpenFromTitle<OptionsScene>("settings");
        Assert.Equal(TextParam.OptionsText(LanguageID.Fra), TestGame.Text(options, "options text"));

        // A reboot in the same folder comes back with the French title.
        TestGame.Boot(dir);
        Assert.Equal(TextParam.PlayText(LanguageID.Fra), TestGame.Text(TitleManager.Instance.TitleObj.transform, "play/text over"));
    }

    [Fact]
    public void YesOnTheQuitDialogQuitsAndARestartInTheSameFolderKeepsTheProgress()
    {
        string dir = TestGame.NewDataDir();
        TestGame.Boot(dir);
        GameManager.Instance.ChangeCharacter(5, true);
        // Kept in memory only: quitting has to write them.
        DataManager data = DataManager.Instance;
        data.SaveCoins(42);
        data.SaveHighScore(17);
        data.SaveLanguageIndex((int)LanguageID.Ger);
        data.SaveSoundOn(false);
        data.SaveBGMOn(false);
        // The array is changed and handed back through SaveUnlockedChars, so the unlock goes
        // through DataManager.
        bool[] unlocked = data.GetUnlockedChars();
        unlocked[5] = true;
        data.SaveUnlockedChars(unlocked);

        // Back on the title opens the quit dialog, shown in German because of the language set
        // above.
        Player.Back();
        Transform quit = TestGame.Shown<QuitScene>();
        Assert.Equal(TextParam.QuitText(LanguageID.Ger), TestGame.Text(quit, "text"));
        // No returns to the game scene. A second Back opens the dialog again for yes.
        TestGame.Tap(quit.FindChild("no"));
        Assert.Same(GameScene.m_scene, SceneManager.Instance.CurrentScene);
        Player.Back();
        TestGame.Tap(TestGame.Shown<QuitScene>().FindChild("yes"));
        Assert.True(EngineHost.QuitRequested);

        // Every value set above is read back after the reboot, which shows that choosing yes on
        // the quit dialog wrote them.
        TestGame.Boot(dir);
        Assert.Equal(42, GameManager.Instance.Gold);
        Assert.Equal(17, DataManager.Instance.GetHighScore());
        Assert.Equal(5, GameManager.Instance.CurrentCharacterIndex);
        Assert.Equal(TextParam.PlayText(LanguageID.Ger), TestGame.Text(TitleManager.Instance.TitleObj.transform, "play/text over"));
        Assert.False(DataManager.Instance.GetSoundOn());
        Assert.False(DataManager.Instance.GetBGMOn());
        Assert.True(GameParam.unlockedCharacters[5]);
    }
}
