/*
 * Maps the game scene's prefab, sprite and spritesheet IDs to asset path strings, and keeps
 * per-instance dictionaries for loaded objects, as a subclass of PRIRORA.Resource.ResourceManager.
 * The constructor sets the ID range fields inherited from the base class. The protected overrides
 * hand the base class the static path tables and the instance caches; reading and filling them is
 * left to the base class. The path tables are static and shared by every instance, while each
 * instance owns its own caches. _Dispose empties the three caches and sets them to null, after
 * which their getters return null.
 */
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// ゲームシーンで扱うリソースを管理するマネージャークラスです
/// </summary>
public class GameSceneResourceManager : PRIRORA.Resource.ResourceManager
{
    /// <summary>
    /// Static prefab path table, built once during type initialization and shared by every
    /// instance. The collection initializer calls Add for each pair, so a repeated PrefabID throws
    /// ArgumentException there, which surfaces as TypeInitializationException on first use of the
    /// class; repeated paths are allowed. Localized UI comes in seven groups of sixteen entries
    /// with identical file names: unprefixed under UI/Prefabs, then Chinese, Japanese, Korean,
    /// Russian, Thai and Others subfolders, so a new screen needs one ID and one entry per group.
    /// Paths are never checked here, so a misspelling surfaces only where the entry is used.
    /// </summary>
    private static readonly Dictionary<PrefabID, string> s_prefabPathDictionary = new Dictionary<PrefabID, string>()
    {
        //「目」
        { PrefabID.EyesUp, "Characters/Prefabs/Characters/Eyes/eyes_up" },
        { PrefabID.EyesMid, "Characters/Prefabs/Characters/Eyes/eyes_middle" },
        { PrefabID.EyesLow, "Characters/Prefabs/Characters/Eyes/eyes_down" },

        //「目（立方体の人）」
        { PrefabID.CubeyEyesUp, "Characters/Prefabs/Characters/Eyes/Cubey_Eyes_Up" },
        { PrefabID.CubeyEyesMid, "Characters/Prefabs/Characters/Eyes/Cubey_Eyes_Middle" },
        { PrefabID.CubeyEyesLow, "Characters/Prefabs/Characters/Eyes/Cubey_Eyes_Down" },

        //「目（エーリアン）」
        { PrefabID.AlienEyesUp, "Characters/Prefabs/Characters/Eyes/alieneye_up" },
        { PrefabID.AlienEyesMid, "Characters/Prefabs/Characters/Eyes/alieneye_middle" },
        { PrefabID.AlienEyesLow, "Characters/Prefabs/Characters/Eyes/alieneye_down" },

        //「口」
        { PrefabID.MouthFlat, "Characters/Prefabs/Characters/Mouth/Mouth_normal" },
        { PrefabID.MouthUp, "Characters/Prefabs/Characters/Mouth/Mouth_smile" },
        { PrefabID.MouthDown, "Characters/Prefabs/Characters/Mouth/Mouth_down" },
        { PrefabID.MouthOpen, "Characters/Prefabs/Characters/Mouth/Mouth_gasp" },

        //「口（立方体の人）」
        { PrefabID.CubeyMouthFlat, "Characters/Prefabs/Characters/Mouth/Cubey_mouth" },
        { PrefabID.CubeyMouthDown, "Characters/Prefabs/Characters/Mouth/Cubey_Frown" },
        { PrefabID.CubeyMouthUp, "Characters/Prefabs/Characters/Mouth/Cubey_Smile" },

        //「口（金の人）」
        { PrefabID.GoldenMouthDown, "Characters/Prefabs/Characters/Mouth/GoldenMan_Frown" },
        { PrefabID.GoldenMouthUp, "Characters/Prefabs/Characters/Mouth/GoldenMan_Smile" },
        { PrefabID.GoldenMouthFlat, "Characters/Prefabs/Characters/Mouth/GoldenMan_Mouth" },

        //「口（エイリアン)」
        { PrefabID.AlienMouthFlat, "Characters/Prefabs/Characters/Mouth/alien_normal" },
        { PrefabID.AlienMouthUp, "Characters/Prefabs/Characters/Mouth/alien_smile" },
        { PrefabID.AlienMouthDown, "Characters/Prefabs/Characters/Mouth/alien_sad" },

        //「幕」
        { PrefabID.Cover, "UI/Prefabs/Cover" },

        //「球」
        { PrefabID.Ball, "Characters/Prefabs/ball-lowres" },

        //「タイトル画面」
        { PrefabID.TitleScreen, "UI/Prefabs/TitleScreen" },

        //「オプション画面」
        { PrefabID.OptionsScreen, "UI/Prefabs/Options" },

        //「チャンス画面」
        { PrefabID.ChanceScreen, "UI/Prefabs/LastChance" },

        //「言語画面」
        { PrefabID.LanguageScreen, "UI/Prefabs/Language" },

        //「結果画面」
        { PrefabID.ResultsNoAds, "UI/Prefabs/ResultsScreen" },
        { PrefabID.ResultsWithAds, "UI/Prefabs/ResultsScreenADS" },
        { PrefabID.ResultsHighScore, "UI/Prefabs/ResultsScreenHighScore" },
        { PrefabID.ResultsHighScoreAds, "UI/Prefabs/ResultsScreenHighScoreADS" },

        //「衣装画面」
        { PrefabID.EquipmentScreen, "UI/Prefabs/CharacterShop" },

        //「確認ポップアップ」
        { PrefabID.ConfirmCoins, "UI/Prefabs/ConfirmCoins" },
        { PrefabID.ConfirmLastChance, "UI/Prefabs/ConfirmLastChance" },
        { PrefabID.FailSkip, "UI/Prefabs/FailSkip" },
        { PrefabID.FailLoad, "UI/Prefabs/FailLoad" },
        { PrefabID.QuitConfirm, "UI/Prefabs/QuitConfirm" },
        { PrefabID.FailConfirm, "UI/Prefabs/FailConfirm" },
        { PrefabID.SuccessConfirm, "UI/Prefabs/SuccessConfirm" },

        //「中国語タイトル画面」
        { PrefabID.ChineseTitleScreen, "UI/Prefabs/Chinese/TitleScreen" },

        //「中国語オプション画面」
        { PrefabID.ChineseOptionsScreen, "UI/Prefabs/Chinese/Options" },

        //「中国語チャンス画面」
        { PrefabID.ChineseChanceScreen, "UI/Prefabs/Chinese/LastChance" },

        //「中国語言語画面」
        { PrefabID.ChineseLanguageScreen, "UI/Prefabs/Chinese/Language" },

        //「中国語結果画面」
        { PrefabID.ChineseResultsNoAds, "UI/Prefabs/Chinese/ResultsScreen" },
        { PrefabID.ChineseResultsWithAds, "UI/Prefabs/Chinese/ResultsScreenADS" },
        { PrefabID.ChineseResultsHighScore, "UI/Prefabs/Chinese/ResultsScreenHighScore" },
        { PrefabID.ChineseResultsHighScoreAds, "UI/Prefabs/Chinese/ResultsScreenHighScoreADS" },

        //「中国語衣装画面」
        { PrefabID.ChineseEquipmentScreen, "UI/Prefabs/Chinese/CharacterShop" },

        //「中国語確認ポップアップ」
        { PrefabID.ChineseConfirmCoins, "UI/Prefabs/Chinese/ConfirmCoins" },
        { PrefabID.ChineseConfirmLastChance, "UI/Prefabs/Chinese/ConfirmLastChance" },
        { PrefabID.ChineseFailSkip, "UI/Prefabs/Chinese/FailSkip" },
        { PrefabID.ChineseFailLoad, "UI/Prefabs/Chinese/FailLoad" },
        { PrefabID.ChineseQuitConfirm, "UI/Prefabs/Chinese/QuitConfirm" },
        { PrefabID.ChineseFailConfirm, "UI/Prefabs/Chinese/FailConfirm" },
        { PrefabID.ChineseSuccessConfirm, "UI/Prefabs/Chinese/SuccessConfirm" },


        //「日本語タイトル画面」
        { PrefabID.JapaneseTitleScreen, "UI/Prefabs/Japanese/TitleScreen" },

        //「日本語オプション画面」
        { PrefabID.JapaneseOptionsScreen, "UI/Prefabs/Japanese/Options" },

        //「日本語チャンス画面」
        { PrefabID.JapaneseChanceScreen, "UI/Prefabs/Japanese/LastChance" },

        //「日本語言語画面」
        { PrefabID.JapaneseLanguageScreen, "UI/Prefabs/Japanese/Language" },

        //「日本語結果画面」
        { PrefabID.JapaneseResultsNoAds, "UI/Prefabs/Japanese/ResultsScreen" },
        { PrefabID.JapaneseResultsWithAds, "UI/Prefabs/Japanese/ResultsScreenADS" },
        { PrefabID.JapaneseResultsHighScore, "UI/Prefabs/Japanese/ResultsScreenHighScore" },
        { PrefabID.JapaneseResultsHighScoreAds, "UI/Prefabs/Japanese/ResultsScreenHighScoreADS" },

        //「日本語衣装画面」
        { PrefabID.JapaneseEquipmentScreen, "UI/Prefabs/Japanese/CharacterShop" },

        //「日本語確認ポップアップ」
        { PrefabID.JapaneseConfirmCoins, "UI/Prefabs/Japanese/ConfirmCoins" },
        { PrefabID.JapaneseConfirmLastChance, "UI/Prefabs/Japanese/ConfirmLastChance" },
        { PrefabID.JapaneseFailSkip, "UI/Prefabs/Japanese/FailSkip" },
        { PrefabID.JapaneseFailLoad, "UI/Prefabs/Japanese/FailLoad" },
        { PrefabID.JapaneseQuitConfirm, "UI/Prefabs/Japanese/QuitConfirm" },
        { PrefabID.JapaneseFailConfirm, "UI/Prefabs/Japanese/FailConfirm" },
        { PrefabID.JapaneseSuccessConfirm, "UI/Prefabs/Japanese/SuccessConfirm" },


        //「韓国語タイトル画面」
        { PrefabID.KoreanTitleScreen, "UI/Prefabs/Korean/TitleScreen" },

        //「韓国語オプション画面」
        { PrefabID.KoreanOptionsScreen, "UI/Prefabs/Korean/Options" },

        //「韓国語チャンス画面」
        { PrefabID.KoreanChanceScreen, "UI/Prefabs/Korean/LastChance" },

        //「韓国語言語画面」
        { PrefabID.KoreanLanguageScreen, "UI/Prefabs/Korean/Language" },

        //「韓国語結果画面」
        { PrefabID.KoreanResultsNoAds, "UI/Prefabs/Korean/ResultsScreen" },
        { PrefabID.KoreanResultsWithAds, "UI/Prefabs/Korean/ResultsScreenADS" },
        { PrefabID.KoreanResultsHighScore, "UI/Prefabs/Korean/ResultsScreenHighScore" },
        { PrefabID.KoreanResultsHighScoreAds, "UI/Prefabs/Korean/ResultsScreenHighScoreADS" },

        //「韓国語衣装画面」
        { PrefabID.KoreanEquipmentScreen, "UI/Prefabs/Korean/CharacterShop" },

        //「韓国語確認ポップアップ」
        { PrefabID.KoreanConfirmCoins, "UI/Prefabs/Korean/ConfirmCoins" },
        { PrefabID.KoreanConfirmLastChance, "UI/Prefabs/Korean/ConfirmLastChance" },
        { PrefabID.KoreanFailSkip, "UI/Prefabs/Korean/FailSkip" },
        { PrefabID.KoreanFailLoad, "UI/Prefabs/Korean/FailLoad" },
        { PrefabID.KoreanQuitConfirm, "UI/Prefabs/Korean/QuitConfirm" },
        { PrefabID.KoreanFailConfirm, "UI/Prefabs/Korean/FailConfirm" },
        { PrefabID.KoreanSuccessConfirm, "UI/Prefabs/Korean/SuccessConfirm" },

        
        //「ロシア語タイトル画面」
        { PrefabID.RussianTitleScreen, "UI/Prefabs/Russian/TitleScreen" },

        //「ロシア語オプション画面」
        { PrefabID.RussianOptionsScreen, "UI/Prefabs/Russian/Options" },

        //「ロシア語チャンス画面」
        { PrefabID.RussianChanceScreen, "UI/Prefabs/Russian/LastChance" },

        //「ロシア語言語画面」
        { PrefabID.RussianLanguageScreen, "UI/Prefabs/Russian/Language" },

        //「ロシア語結果画面」
        { PrefabID.RussianResultsNoAds, "UI/Prefabs/Russian/ResultsScreen" },
        { PrefabID.RussianResultsWithAds, "UI/Prefabs/Russian/ResultsScreenADS" },
        { PrefabID.RussianResultsHighScore, "UI/Prefabs/Russian/ResultsScreenHighScore" },
        { PrefabID.RussianResultsHighScoreAds, "UI/Prefabs/Russian/ResultsScreenHighScoreADS" },

        //「ロシア語衣装画面」
        { PrefabID.RussianEquipmentScreen, "UI/Prefabs/Russian/CharacterShop" },

        //「ロシア語確認ポップアップ」
        { PrefabID.RussianConfirmCoins, "UI/Prefabs/Russian/ConfirmCoins" },
        { PrefabID.RussianConfirmLastChance, "UI/Prefabs/Russian/ConfirmLastChance" },
        { PrefabID.RussianFailSkip, "UI/Prefabs/Russian/FailSkip" },
        { PrefabID.RussianFailLoad, "UI/Prefabs/Russian/FailLoad" },
        { PrefabID.RussianQuitConfirm, "UI/Prefabs/Russian/QuitConfirm" },
        { PrefabID.RussianFailConfirm, "UI/Prefabs/Russian/FailConfirm" },
        { PrefabID.RussianSuccessConfirm, "UI/Prefabs/Russian/SuccessConfirm" },


        //「タイ語タイトル画面」
        { PrefabID.ThaiTitleScreen, "UI/Prefabs/Thai/TitleScreen" },

        //「タイ語オプション画面」
        { PrefabID.ThaiOptionsScreen, "UI/Prefabs/Thai/Options" },

        //「タイ語チャンス画面」
        { PrefabID.ThaiChanceScreen, "UI/Prefabs/Thai/LastChance" },

        //「タイ語言語画面」
        { PrefabID.ThaiLanguageScreen, "UI/Prefabs/Thai/Language" },

        //「タイ語結果画面」
        { PrefabID.ThaiResultsNoAds, "UI/Prefabs/Thai/ResultsScreen" },
        { PrefabID.ThaiResultsWithAds, "UI/Prefabs/Thai/ResultsScreenADS" },
        { PrefabID.ThaiResultsHighScore, "UI/Prefabs/Thai/ResultsScreenHighScore" },
        { PrefabID.ThaiResultsHighScoreAds, "UI/Prefabs/Thai/ResultsScreenHighScoreADS" },

        //「タイ語衣装画面」
        { PrefabID.ThaiEquipmentScreen, "UI/Prefabs/Thai/CharacterShop" },

        //「タイ語確認ポップアップ」
        { PrefabID.ThaiConfirmCoins, "UI/Prefabs/Thai/ConfirmCoins" },
        { PrefabID.ThaiConfirmLastChance, "UI/Prefabs/Thai/ConfirmLastChance" },
        { PrefabID.ThaiFailSkip, "UI/Prefabs/Thai/FailSkip" },
        { PrefabID.ThaiFailLoad, "UI/Prefabs/Thai/FailLoad" },
        { PrefabID.ThaiQuitConfirm, "UI/Prefabs/Thai/QuitConfirm" },
        { PrefabID.ThaiFailConfirm, "UI/Prefabs/Thai/FailConfirm" },
        { PrefabID.ThaiSuccessConfirm, "UI/Prefabs/Thai/SuccessConfirm" },

        //「その他タイトル画面」
        { PrefabID.OtherTitleScreen, "UI/Prefabs/Others/TitleScreen" },

        //「その他オプション画面」
        { PrefabID.OtherOptionsScreen, "UI/Prefabs/Others/Options" },

        //「その他チャンス画面」
        { PrefabID.OtherChanceScreen, "UI/Prefabs/Others/LastChance" },

        //「その他言語画面」
        { PrefabID.OtherLanguageScreen, "UI/Prefabs/Others/Language" },

        //「その他結果画面」
        { PrefabID.OtherResultsNoAds, "UI/Prefabs/Others/ResultsScreen" },
        { PrefabID.OtherResultsWithAds, "UI/Prefabs/Others/ResultsScreenADS" },
        { PrefabID.OtherResultsHighScore, "UI/Prefabs/Others/ResultsScreenHighScore" },
        { PrefabID.OtherResultsHighScoreAds, "UI/Prefabs/Others/ResultsScreenHighScoreADS" },

        //「その他衣装画面」
        { PrefabID.OtherEquipmentScreen, "UI/Prefabs/Others/CharacterShop" },

        //「その他確認ポップアップ」
        { PrefabID.OtherConfirmCoins, "UI/Prefabs/Others/ConfirmCoins" },
        { PrefabID.OtherConfirmLastChance, "UI/Prefabs/Others/ConfirmLastChance" },
        { PrefabID.OtherFailSkip, "UI/Prefabs/Others/FailSkip" },
        { PrefabID.OtherFailLoad, "UI/Prefabs/Others/FailLoad" },
        { PrefabID.OtherQuitConfirm, "UI/Prefabs/Others/QuitConfirm" },
        { PrefabID.OtherFailConfirm, "UI/Prefabs/Others/FailConfirm" },
        { PrefabID.OtherSuccessConfirm, "UI/Prefabs/Others/SuccessConfirm" },

        //「スコア周辺
        {PrefabID.Score, "UI/Prefabs/score"},

        {PrefabID.Coins, "UI/Prefabs/Coins"},

        //背景
        {  PrefabID.BackgroundBasic, "BG/1_Basic/BasicBG" },       
        { PrefabID.BackgroundToothFairy, "BG/5_ToothFairyMan/ToothFairyBG" }, 
        { PrefabID.BackgroundRobot, "BG/7_robot/RobotBG"}, 
        { PrefabID.BackgroundChicken, "BG/6_chicken/ChickenBG"}, 
        { PrefabID.BackgroundSuperHero, "BG/8_SuperHero/SuperHeroBG"}, 
        { PrefabID.BackgroundMadScientist, "BG/9_MadScientist/MadScientistBG"}, 
        { PrefabID.BackgroundBikeGuy, "BG/10_BikeGuy/BikerBG"}, 
        { PrefabID.BackgroundHorseMan, "BG/11_HorseMan/HorseBG"}, 
        { PrefabID.BackgroundAfroPartyDancer, "BG/12_AfroPartyDancer/AfroPartyDancerBG"}, 
        { PrefabID.BackgroundCubey, "BG/13_Cubey/CubeyBG"}, 
        { PrefabID.BackgroundSamurai, "BG/15_Samurai/SamuraiBG"}, 
        { PrefabID.BackgroundUnicorn, "BG/16_UnicornMan/UnicornBG"}, 
        { PrefabID.BackgroundWizard, "BG/17_Wizard/WizardBG"}, 
        { PrefabID.BackgroundNeanderthal, "BG/18_Neanderthal/NeanderthalBG"}, 
        { PrefabID.BackgroundGoldenMan, "BG/19_GoldenMan/GoldenManBG"}, 
        { PrefabID.BackgroundClockMan, "BG/21_ClockMan/ClockmanBG"}, 
        { PrefabID.BackgroundAlien, "BG/22_Alien/AlienBG"}, 

        //キャラクター
        { PrefabID.LionForestIdle, "Characters/Prefabs/Characters/1_Basic/char_basic_down"},
		{ PrefabID.LionForestSwing, "Characters/Prefabs/Characters/1_Basic/char_basic_up"},

		{ PrefabID.BusinessIdle, "Characters/Prefabs/Characters/2_Businessman/businessman_down"},
		{ PrefabID.BusinessSwing, "Characters/Prefabs/Characters/2_Businessman/businessman_up"},

		{ PrefabID.KetIdle, "Characters/Prefabs/Characters/3_ket/cat_down"},
		{ PrefabID.KetSwing, "Characters/Prefabs/Characters/3_ket/cat_up"},

		{ PrefabID.TigerIdle, "Characters/Prefabs/Characters/4_tiger/tiger_down"},
		{ PrefabID.TigerSwing, "Characters/Prefabs/Characters/4_tiger/tiger_up"},

        { PrefabID.ToothFairyIdle, "Characters/Prefabs/Characters/5_ToothFairyMan/Toothfairyman_down"},
        { PrefabID.ToothFairySwing, "Characters/Prefabs/Characters/5_ToothFairyMan/Toothfairyman_up"},

        { PrefabID.ChickenIdle, "Characters/Prefabs/Characters/6_chicken/chicken_down"},
        { PrefabID.ChickenSwing, "Characters/Prefabs/Characters/6_chicken/chicken_up"},

        { PrefabID.RobotIdle, "Characters/Prefabs/Characters/7_robot/robot_down"},
        { PrefabID.RobotSwing, "Characters/Prefabs/Characters/7_robot/robot_up"},

        { PrefabID.SuperheroIdle, "Characters/Prefabs/Characters/8_SuperHero/superhero_down"},
        { PrefabID.SuperheroSwing, "Characters/Prefabs/Characters/8_SuperHero/superhero_up"},

        { PrefabID.MadScientistIdle, "Characters/Prefabs/Characters/9_MadScientist/madscientist_down"},
        { PrefabID.MadScientistSwing, "Characters/Prefabs/Characters/9_MadScientist/madscientist_up"},

        { PrefabID.BikerGuyIdle, "Characters/Prefabs/Characters/10_BikerGuy/Biker_Down"},
        { PrefabID.BikerGuySwing, "Characters/Prefabs/Characters/10_BikerGuy/Biker_Up"},

        { PrefabID.HorsemanIdle, "Characters/Prefabs/Characters/11_Horseman/Horseman_Down"},
        { PrefabID.HorsemanSwing, "Characters/Prefabs/Characters/11_Horseman/Horseman_Up"},

        { PrefabID.AfroPartyDancerIdle, "Characters/Prefabs/Characters/12_AfroPartyDancer/AfroDancer_Down"},
        { PrefabID.AfroPartyDancerSwing, "Characters/Prefabs/Characters/12_AfroPartyDancer/AfroDancer_Up"},

        { PrefabID.CubeyIdle, "Characters/Prefabs/Characters/13_Cubey/Cubey_Down"},
        { PrefabID.CubeySwing, "Characters/Prefabs/Characters/13_Cubey/Cubey_Up"},

        { PrefabID.SamuraiIdle, "Characters/Prefabs/Characters/15_Samurai/samurai_down"},
        { PrefabID.SamuraiSwing, "Characters/Prefabs/Characters/15_Samurai/samurai_up"},

        { PrefabID.UnicornIdle, "Characters/Prefabs/Characters/16_UnicornMan/unicorn_down"},
        { PrefabID.UnicornSwing, "Characters/Prefabs/Characters/16_UnicornMan/unicorn_up"},

        { PrefabID.WizardIdle, "Characters/Prefabs/Characters/17_Wizard/wizard_down"},
        { PrefabID.WizardSwing, "Characters/Prefabs/Characters/17_Wizard/wizard_up"},

        { PrefabID.NeanderthalIdle, "Characters/Prefabs/Characters/18_NeanderthalMan/NeanderthalMan_Down"},
        { PrefabID.NeanderthalSwing, "Characters/Prefabs/Characters/18_NeanderthalMan/NeanderthalMan_Up"},

        { PrefabID.GoldenIdle, "Characters/Prefabs/Characters/20_GoldenMan/GoldenMan_Down"},
        { PrefabID.GoldenSwing, "Characters/Prefabs/Characters/20_GoldenMan/GoldenMan_Up"},

        { PrefabID.ClockIdle, "Characters/Prefabs/Characters/21_ClockMan/clockman_down"},
        { PrefabID.ClockSwing, "Characters/Prefabs/Characters/21_ClockMan/clockman_up"},

        { PrefabID.AlienIdle, "Characters/Prefabs/Characters/22_Alien/alien_down"},
        { PrefabID.AlienSwing, "Characters/Prefabs/Characters/22_Alien/alien_up"},

    };

    /// <summary>
    /// Cache of loaded prefabs, keyed by the same PrefabID values as the path table. It starts
    /// empty and nothing in this class adds to it, so entries appear only through whatever the base
    /// class does with the reference returned by GetPrefabDictionary. Unlike the static path table
    /// it belongs to one instance, and _Dispose clears it and sets it to null.
    /// </summary>
    private Dictionary<PrefabID, GameObject> m_prefabDictionary = new Dictionary<PrefabID, GameObject>();

    /// <summary>
    /// Static sprite path table, under the same rules as the prefab table: a repeated SpriteID
    /// throws during type initialization, while repeated paths are allowed, as with
    /// FlagYellowButton and flagButtonClicked, which name one image. Costume faces come as Normal
    /// and Clicked pairs, and flags and logos are single images, one per language. The numbers in
    /// the costume_face file names follow their own order, not the character folder numbers in the
    /// prefab table. For example, the chicken face is 5_chicken while the chicken prefabs live
    /// under 6_chicken, so each path must be written out in full.
    /// </summary>
    private static readonly Dictionary<SpriteID, string> s_spritePathDictionary = new Dictionary<SpriteID, string>()
    {
        { SpriteID.CostumesButton, "UI/Source/Title/PNG/btn_costume_long_2" },
        { SpriteID.PlayButton, "UI/Source/Title/PNG/btn_play_empty2" },
        { SpriteID.PlayButtonOld, "UI/Source/Results/PNG/btn_replay2" },
        { SpriteID.PlayButtonTitleOld, "UI/Source/Title/PNG/btn_play2" },
        { SpriteID.ShopBackButton, "UI/Source/Shop/PNG/btn_back2"},
        { SpriteID.PrivacyButton, "UI/Source/Title/PNG/privacy2"},
        { SpriteID.EulaButton, "UI/Source/Title/PNG/eula2"},
        { SpriteID.SettingsButton, "UI/Source/Title/PNG/btn_settings2"},
        { SpriteID.FlagYellowButton, "UI/Source/Language/PNG/btn_flag_onclick"},
        { SpriteID.MedYellowButton, "UI/Source/Shop/PNG/btn_yellow_clicked"},
        { SpriteID.MedYellowButton2, "UI/Source/options/PNG/btn_med_yellow2"},
        { SpriteID.MedBlueButton, "UI/Source/options/PNG/btn_med_blue2"},
        { SpriteID.GreyButton, "UI/Source/Shop/PNG/bntn_grey"},
        { SpriteID.SmallGreenButton, "UI/Source/One Last Chance/PNG/btn_green_small"},
        { SpriteID.SmallRedButton, "UI/Source/One Last Chance/PNG/btn_red_small"},
        { SpriteID.SmallRedButtonClicked, "UI/Source/One Last Chance/PNG/btn_red_2"},
        { SpriteID.GreenButton, "UI/Source/Title/PNG/btn_green2"},
        { SpriteID.GreenButtonMed, "UI/Source/Shop/PNG/btn_green"},
        { SpriteID.GreenButtonMedClicked, "UI/Source/Shop/PNG/btn_green2"},
        { SpriteID.SmallGreenButtonClicked, "UI/Source/One Last Chance/PNG/btn_green_small2"},
        { SpriteID.XButton, "UI/Source/options/PNG/icon_x"},
        { SpriteID.XButtonDown, "UI/Source/options/PNG/icon_x2"},
        { SpriteID.flagButtonOff, "UI/Source/Language/PNG/btn_flag"},
        { SpriteID.flagButtonClicked, "UI/Source/Language/PNG/btn_flag_onclick"},
        { SpriteID.flagButtonOn, "UI/Source/Language/PNG/btn_flag_current"},
        { SpriteID.optionsButton, "UI/Source/Title/PNG/icon_options"},
        { SpriteID.optionsButtonDown, "UI/Source/Title/PNG/icon_options2"},
        { SpriteID.smallOptionsButton, "UI/Source/Title/PNG/btn_settings"},
        { SpriteID.smallOptionsButtonDown, "UI/Source/Title/PNG/btn_settings2"},
        { SpriteID.MusicOn, "UI/Source/options/PNG/icon_music"},
        { SpriteID.MusicOff, "UI/Source/options/PNG/icon_music_off"},
        { SpriteID.SoundOn, "UI/Source/options/PNG/icon_sound"},
        { SpriteID.SoundOff, "UI/Source/options/PNG/icon_sound_off"},
        { SpriteID.achievePressed, "UI/Source/Results/PNG/btn_achievment_2"},
        { SpriteID.leaderPressed, "UI/Source/Results/PNG/btn_leader_2"},
        { SpriteID.fbPressed, "UI/Source/Results/PNG/btn_fb_2"},
        { SpriteID.AdsClicked, "UI/Source/Results/PNG/btn_long2"},
        { SpriteID.lionNormal, "UI/Source/Title/PNG/costume_face/1_original"},
        { SpriteID.lionClicked, "UI/Source/Title/PNG/costume_face/1_original_clicked"},
        { SpriteID.businessNormal, "UI/Source/Title/PNG/costume_face/2_business"},
        { SpriteID.businessClicked, "UI/Source/Title/PNG/costume_face/2_business_clicked"},
        { SpriteID.catNormal, "UI/Source/Title/PNG/costume_face/3_cat"},
        { SpriteID.catClicked, "UI/Source/Title/PNG/costume_face/3_cat_clicked"},
        { SpriteID.tigerNormal, "UI/Source/Title/PNG/costume_face/4_tiger"},
        { SpriteID.tigerClicked, "UI/Source/Title/PNG/costume_face/4_tiger_clicked"},
        { SpriteID.chickenNormal, "UI/Source/Title/PNG/costume_face/5_chicken"},
        { SpriteID.chickenClicked, "UI/Source/Title/PNG/costume_face/5_chicken_clicked"},
        { SpriteID.fairyNormal, "UI/Source/Title/PNG/costume_face/6_fairy"},
        { SpriteID.fairyClicked, "UI/Source/Title/PNG/costume_face/6_fairy_clicked"},
        { SpriteID.robotNormal, "UI/Source/Title/PNG/costume_face/7_robot"},
        { SpriteID.robotClicked, "UI/Source/Title/PNG/costume_face/7_robot_clicked"},
        { SpriteID.superheroNormal, "UI/Source/Title/PNG/costume_face/8_superhero"},
        { SpriteID.superheroClicked, "UI/Source/Title/PNG/costume_face/8_superhero_clicked"},
        { SpriteID.madNormal, "UI/Source/Title/PNG/costume_face/9_madscientist"},
        { SpriteID.madClicked, "UI/Source/Title/PNG/costume_face/9_madscientist_clicked"},
        { SpriteID.bikerNormal, "UI/Source/Title/PNG/costume_face/10_biker"},
        { SpriteID.bikerClicked, "UI/Source/Title/PNG/costume_face/10_biker_clicked"},
        { SpriteID.cubeyNormal, "UI/Source/Title/PNG/costume_face/11_cubey"},
        { SpriteID.cubeyClicked, "UI/Source/Title/PNG/costume_face/11_cubey_clicked"},
        { SpriteID.horseNormal, "UI/Source/Title/PNG/costume_face/12_horsey"},
        { SpriteID.horseClicked, "UI/Source/Title/PNG/costume_face/12_horsey2"},
        { SpriteID.discoNormal, "UI/Source/Title/PNG/costume_face/13_disco"},
        { SpriteID.discoClicked, "UI/Source/Title/PNG/costume_face/13_disco_clicked"},
        { SpriteID.unicornNormal, "UI/Source/Title/PNG/costume_face/14_unicorn"},
        { SpriteID.unicornClicked, "UI/Source/Title/PNG/costume_face/14_unicorn_clicked"},
        { SpriteID.samuraiNormal, "UI/Source/Title/PNG/costume_face/15_samurai"},
        { SpriteID.samuraiClicked, "UI/Source/Title/PNG/costume_face/15_samurai_clicked"},
        { SpriteID.neanNormal, "UI/Source/Title/PNG/costume_face/16_neanderthal"},
        { SpriteID.neanClicked, "UI/Source/Title/PNG/costume_face/16_neanderthal_clicked"},
        { SpriteID.wizNormal, "UI/Source/Title/PNG/costume_face/17_wizard"},
        { SpriteID.wizClicked, "UI/Source/Title/PNG/costume_face/17_wizard_clicked"},
        { SpriteID.goldNormal, "UI/Source/Title/PNG/costume_face/18_gold"},
        { SpriteID.goldClicked, "UI/Source/Title/PNG/costume_face/18_gold_clicked"},
        { SpriteID.clockNormal, "UI/Source/Title/PNG/costume_face/19_clock"},
        { SpriteID.clockClicked, "UI/Source/Title/PNG/costume_face/19_clock_clicked"},
        { SpriteID.alienNormal, "UI/Source/Title/PNG/costume_face/20_alien"},
        { SpriteID.alienClicked, "UI/Source/Title/PNG/costume_face/20_alien_clicked"},
        { SpriteID.SChi, "UI/Source/Language/PNG/flag_simpchi"},
        { SpriteID.TChi, "UI/Source/Language/PNG/flag_tradchi"},
        { SpriteID.Fra, "UI/Source/Language/PNG/flag_french"},
        { SpriteID.Ger, "UI/Source/Language/PNG/flag_ger"},
        { SpriteID.Ita, "UI/Source/Language/PNG/flag_italian"},
        { SpriteID.Por, "UI/Source/Language/PNG/flag_port"},
        { SpriteID.BPor, "UI/Source/Language/PNG/flag_brazpor"},
        { SpriteID.Spa, "UI/Source/Language/PNG/flag_spanish"},
        { SpriteID.Mal, "UI/Source/Language/PNG/flag_malay"},
        { SpriteID.Ind, "UI/Source/Language/PNG/flag_indonesia"},
        { SpriteID.LogoEn, "UI/Source/Title/PNG/logo languages/clumsy_en"},
        { SpriteID.LogoInd, "UI/Source/Title/PNG/logo languages/clumsy_indonesian"},
        { SpriteID.LogoJap, "UI/Source/Title/PNG/logo languages/clumsy_jap"},
        { SpriteID.LogoKor, "UI/Source/Title/PNG/logo languages/clumsy_korean"},
        { SpriteID.LogoMal, "UI/Source/Title/PNG/logo languages/clumsy_malay"},
        { SpriteID.LogoRus, "UI/Source/Title/PNG/logo languages/clumsy_russian"},
        { SpriteID.LogoSChi, "UI/Source/Title/PNG/logo languages/clumsy_schi"},
        { SpriteID.LogoSpa, "UI/Source/Title/PNG/logo languages/clumsy_spanish"},
        { SpriteID.LogoTChi, "UI/Source/Title/PNG/logo languages/clumsy_tchi"},
        { SpriteID.LogoThai, "UI/Source/Title/PNG/logo languages/clumsy_thai"},
        { SpriteID.fairyNormalSmall, "UI/Source/Title/PNG/costume_face/6_fairy_small"},
        { SpriteID.fairyClickedSmall, "UI/Source/Title/PNG/costume_face/6_fairy_small_clicked"},
        { SpriteID.wizardNormalSmall, "UI/Source/Title/PNG/costume_face/17_wizard_small"},
        { SpriteID.wizardClickedSmall, "UI/Source/Title/PNG/costume_face/17_wizard_small_clciked"},
    };

    /// <summary>
    /// Per-instance cache of loaded sprites. Like the prefab cache, it starts empty, is filled only
    /// through the reference returned by GetSpriteDictionary, and is cleared and nulled by
    /// _Dispose.
    /// </summary>
    private Dictionary<SpriteID, Sprite> m_spriteDictionary = new Dictionary<SpriteID, Sprite>();

    /// <summary>
    /// Spritesheet path table with no entries, so this manager names no spritesheets.
    /// GetSpritesheetPathDictionary returns it, so callers get an empty dictionary rather than
    /// null.
    /// </summary>
    private static readonly Dictionary<SpritesheetID, string> s_spritesheetPathDictionary = new Dictionary<SpritesheetID, string>()
    {
    };

    /// <summary>
    /// Spritesheet cache, where each value is the array of sprites for one sheet. No sheet paths
    /// are declared, so it holds nothing unless the base class adds to it. _Dispose clears it and
    /// sets it to null like the other caches.
    /// </summary>
    private Dictionary<SpritesheetID, Sprite[]> m_spritesheetDictionary = new Dictionary<SpritesheetID, Sprite[]>();

    /// <summary>
    /// コンストラクタです
    /// </summary>
    public GameSceneResourceManager()
    {
        // The range fields are inherited from ResourceManager and are never read in this class;
        // the constructor only chooses their bounds. Prefabs are bounded by the GAMESCENE_START
        // and GAMESCENE_END markers of PrefabID.
        m_startPrefabID = PrefabID.GAMESCENE_START;
        // Both prefab bounds are fixed here and not changed again anywhere in this class.
        m_endPrefabID = PrefabID.GAMESCENE_END;

        // The sprite bounds are the TITLESCENE_START and TITLESCENE_END markers of SpriteID.
        m_startSpriteID = SpriteID.TITLESCENE_START;
        m_endSpriteID = SpriteID.TITLESCENE_END;

        // Both spritesheet bounds are the same SpritesheetID.Size value, so start and end
        // coincide, matching the empty spritesheet path table.
        m_startSpritesheetID = SpritesheetID.Size;
        m_endSpritesheetID = SpritesheetID.Size;
    }

    /// <summary>
    /// リソースパックを返す抽象メソッド
    /// </summary>
    /// <returns>リソースパック</returns>
    public override ResourcePack GetResourcePack()
    {
        // Identifies this manager as the GameScene pack. The value is the same for every instance
        // and does not depend on whether resources are loaded or disposed.
        return ResourcePack.GameScene;
    }

    /// <summary>
    /// パス情報取得
    /// </summary>
    /// <returns>パス情報</returns>
    protected override Dictionary<PrefabID, string> GetPrefabPathDictionary()
    {
        // Returns the static table itself, not a copy, so any change made through the returned
        // reference is seen by every instance. In that table each character has an Idle ID mapped
        // to a prefab ending in _down (or _Down) and a Swing ID mapped to one ending in _up, both
        // in the same numbered folder. Where a character has a background, it lives under BG with
        // a folder number that need not match, e.g. 19_GoldenMan for the background against
        // 20_GoldenMan for the prefabs.
        return s_prefabPathDictionary;
    }

    /// <summary>
    /// 読み込み済みリソース取得
    /// </summary>
    /// <returns>読み込み済みリソース</returns>
    protected override Dictionary<PrefabID, GameObject> GetPrefabDictionary()
    {
        // Returns the live cache field, so the caller reads and fills the same dictionary that
        // _Dispose later clears. After _Dispose has run this returns null.
        return m_prefabDictionary;
    }

    /// <summary>
    /// パス情報取得
    /// </summary>
    /// <returns>パス情報</returns>
    protected override Dictionary<SpriteID, string> GetSpritePathDictionary()
    {
        // Returns the shared static sprite table by reference, so changes through it reach every
        // instance, as with the prefab table.
        return s_spritePathDictionary;
    }

    /// <summary>
    /// 読み込み済みリソース取得
    /// </summary>
    /// <returns>読み込み済みリソース</returns>
    protected override Dictionary<SpriteID, Sprite> GetSpriteDictionary()
    {
        // Returns the live sprite cache, or null once _Dispose has run.
        return m_spriteDictionary;
    }

    /// <summary>
    /// パス情報取得
    /// </summary>
    /// <returns>パス情報</returns>
    protected override Dictionary<SpritesheetID, string> GetSpritesheetPathDictionary()
    {
        // Returns the static spritesheet table, which is empty but never null.
        return s_spritesheetPathDictionary;
    }

    /// <summary>
    /// 読み込み済みリソース取得
    /// </summary>
    /// <returns>読み込み済みリソース</returns>
    protected override Dictionary<SpritesheetID, Sprite[]> GetSpritesheetDictionary()
    {
        // Returns the live spritesheet cache, or null once _Dispose has run.
        return m_spritesheetDictionary;
    }

    /// <summary>
    /// リソースを破棄するメソッド
    /// ResourceManager.Dispose()のみから呼ぶ
    /// </summary>
    protected override void _Dispose()
    {
        // Each field is checked for null, so a second call skips the block instead of throwing
        // NullReferenceException on Clear.
        if (m_prefabDictionary != null)
        {
            // Clear only drops the dictionary's references to the loaded GameObjects. It does not
            // destroy them, so anything else holding those objects still has them.
            m_prefabDictionary.Clear();
            // After this the prefab cache getter returns null. Nothing in this class creates a new
            // dictionary, so the instance has no prefab cache after disposal.
            m_prefabDictionary = null;
        }

        // Same two-step release for the sprite cache. The static s_spritePathDictionary is left
        // untouched, so the path tables stay available to other instances.
        if (m_spriteDictionary != null)
        {
            m_spriteDictionary.Clear();
            m_spriteDictionary = null;
        }

        // Same release for the spritesheet cache. None of the three blocks reads another's field,
        // so their order has no effect on the result.
        if (m_spritesheetDictionary != null)
        {
            m_spritesheetDictionary.Clear();
            m_spritesheetDictionary = null;
        }
    }
}
