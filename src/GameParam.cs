using LanguageID = LanguageManager.LanguageID;

/// <summary>
/// Per-character game data for the twenty golfers, indexed by character ID (the order the shop
/// and FBData use). Character 0 is the one every player starts with; it is never sold, so its
/// costs are 0. The names and descriptions are the English texts of TextParam (the shop shows the
/// localised ones itself); they name the store items.
/// </summary>
public static class GameParam
{
    #region -- constants --

    public const int CHARACTER_COUNT = 20;

    public const int STARTER_CHARACTER = 0;

    #endregion -- constants --

    #region -- variables --

    /// <summary>
    /// Price in coins. Every character but the starter costs the same.
    /// </summary>
    public static readonly int[] goldCost = new int[CHARACTER_COUNT]
    {
        0,   100, 100, 100, 100,
        100, 100, 100, 100, 100,
        100, 100, 100, 100, 100,
        100, 100, 100, 100, 100
    };

    /// <summary>
    /// Price in US dollars, used for the store items and shown when the store has no price.
    /// </summary>
    public static readonly float[] moneyCost = new float[CHARACTER_COUNT]
    {
        0.0f,  0.99f, 0.99f, 0.99f, 0.99f,
        0.99f, 0.99f, 0.99f, 0.99f, 0.99f,
        0.99f, 0.99f, 0.99f, 0.99f, 0.99f,
        0.99f, 0.99f, 0.99f, 0.99f, 0.99f
    };

    public static readonly string[] names = new string[CHARACTER_COUNT]
    {
        TextParam.LionForestText(LanguageID.Eng),
        TextParam.CubeyText(LanguageID.Eng),
        TextParam.BusinessmanText(LanguageID.Eng),
        TextParam.CatsuitText(LanguageID.Eng),
        TextParam.TigersuitText(LanguageID.Eng),
        TextParam.ToothfairyText(LanguageID.Eng),
        TextParam.ChickenText(LanguageID.Eng),
        TextParam.HorseText(LanguageID.Eng),
        TextParam.RobotText(LanguageID.Eng),
        TextParam.SuperText(LanguageID.Eng),
        TextParam.MadText(LanguageID.Eng),
        TextParam.BikerText(LanguageID.Eng),
        TextParam.AfroText(LanguageID.Eng),
        TextParam.NeanderthalText(LanguageID.Eng),
        TextParam.UnicornText(LanguageID.Eng),
        TextParam.SamuraiText(LanguageID.Eng),
        TextParam.GoldenText(LanguageID.Eng),
        TextParam.WizardText(LanguageID.Eng),
        TextParam.AlienText(LanguageID.Eng),
        TextParam.ClockText(LanguageID.Eng)
    };

    /// <summary>
    /// Characters 13 to 19 have a special effect, which is their description; the others are
    /// plain costumes.
    /// </summary>
    public static readonly string[] descriptions = new string[CHARACTER_COUNT]
    {
        "Golfer costume",
        "Golfer costume",
        "Golfer costume",
        "Golfer costume",
        "Golfer costume",
        "Golfer costume",
        "Golfer costume",
        "Golfer costume",
        "Golfer costume",
        "Golfer costume",
        "Golfer costume",
        "Golfer costume",
        "Golfer costume",
        TextParam.NeanderthalEffectText(LanguageID.Eng),
        TextParam.UnicornEffectText(LanguageID.Eng),
        TextParam.SamuraiEffectText(LanguageID.Eng),
        TextParam.GoldenEffectText(LanguageID.Eng),
        TextParam.WizardEffectText(LanguageID.Eng),
        TextParam.AlienEffectText(LanguageID.Eng),
        TextParam.ClockEffectText(LanguageID.Eng)
    };

    /// <summary>
    /// Which characters the player owns, loaded by Init. Callers change the entries in place and
    /// hand this array to DataManager.SaveUnlockedChars.
    /// </summary>
    public static bool[] unlockedCharacters = null;

    #endregion -- variables --

    #region -- functions --

    /// <summary>
    /// Takes the unlocked characters DataManager loaded from the device, so an unlock saved before
    /// a restart is kept. The starter character is always unlocked.
    /// </summary>
    public static void Init()
    {
        unlockedCharacters = (bool[])DataManager.Instance.GetUnlockedChars().Clone();
        unlockedCharacters[STARTER_CHARACTER] = true;
    }

    #endregion -- functions --
}
