/*
 * Keeps the game's saved settings, counters and per-level and per-character records in memory, and
 * moves them to and from one binary file. The single instance is published through Instance when
 * _Initialize runs. _Initialize fills both structs with defaults and then lets _LoadData overwrite
 * them from disk. Get, Save, Toggle and the typed getters and setters change only the in-memory
 * structs; nothing reaches the file until SaveToDevice is called. The file holds the ArrayData
 * struct first, written through SaveTool, then a marshalled byte image of Data, and loading reads
 * them back in that order.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;
using System.IO;

public class DataManager : Manager
{
    /// <summary>
    /// Set only at the end of _Initialize, after loading has either succeeded or fallen back, and
    /// reported by _HasInitialized.
    /// </summary>
    private bool m_hasInitialized;

    #region Singleton Instance

    static DataManager s_instance = null;

    /// <summary>
    /// Null until _Initialize runs on an instance; the getter never creates one, so callers reached
    /// before that point get null.
    /// </summary>
    public static DataManager Instance
    {
        get
        {
            return s_instance;
        }
    }

    #endregion

    #region ID Types
    
    /// <summary>
    /// Keys for Get, Save and Toggle. Several members, such as CurrentChar, TimesPlayed or Size,
    /// have no case in any of those switches.
    /// </summary>
    public enum DataID
    {
        CellNum,
        BGM_On,
        SFX_On,
        High_Score,
        Stars,
        Coins,
        CurrentChar,
        UnlockedChars,
        CharHighScore,
        Puzzles,

        PowerupArmor,
        PowerupPlus,
        PowerupMinus,
        PowerupMidnight,

        IsValidated,
        HasDoneTutorial,
        TimesDone,

        HasAllowedGoogleAnalytics,

        TimesPlayed,
        HighScoreRound,

        Size
    }

    #endregion

    #region Data Structure

    /// <summary>
    /// Fixed-size settings and counters. The copy stored on disk is the marshalled image built by
    /// _ConvertStructToBytes, whose size and offsets follow the field list and order declared here.
    /// Adding, removing or reordering fields therefore changes how existing save files are read
    /// back.
    /// </summary>
    struct Data : ILoadTool, ISaveTool
    {
        #region Save Data

        public bool bgmOn;
        public bool sfxOn;

        public bool isValidated;
        public bool hasDoneTutorial;

        public int coins;
        public int highestScore;
        public int timesDone;
        public int currentCharacter;
        public int timesPlayed;
        public int highScoreRound;

        public int fbStarted;
        public int fbFinished;

        public int continueAdStarted;
        public int continueAdFinished;
        public int rewardAdStarted;
        public int rewardAdFinished;

        public int shopTimes;
        public int achievementTimes;
        public int leaderboardTimes;

        public int languageIndex;

        public bool firstUse;
        public bool hasAllowedGoogleAnalytics;

        #endregion

        #region Init Data

        /// <summary>
        /// Defaults used when no save exists, and the base that _LoadData overwrites: audio starts
        /// on and every counter starts at zero.
        /// </summary>
        public void Init()
        {
            bgmOn = true;
            sfxOn = true;
            isValidated = false;
            hasDoneTutorial = false;

            coins = 0;
            highestScore = 0;
            timesDone = 0;

            currentCharacter = 0;
            timesPlayed = 0;
            highScoreRound = 0;

            continueAdStarted = 0;
            continueAdFinished = 0;
            rewardAdStarted = 0;
            rewardAdFinished = 0;

            fbStarted = 0;
            fbFinished = 0;

            shopTimes = 0;
            achievementTimes = 0;
            leaderboardTimes = 0;

            languageIndex = 0;

            firstUse = false;
            hasAllowedGoogleAnalytics = false;
        }

        #endregion

        #region Save & Load
        
        /// <summary>
        /// This order is the stream format that Read consumes. For example, coins follows the four
        /// flags, and shopTimes comes before leaderboardTimes and achievementTimes, which differs
        /// from the declaration order.
        /// </summary>
        public void Write(BinaryWriter w)
        {
            SaveTool.Write(w, bgmOn);
            SaveTool.Write(w, sfxOn);
            SaveTool.Write(w, isValidated);
            SaveTool.Write(w, hasDoneTutorial);

            SaveTool.Write(w, coins);
            SaveTool.Write(w, highestScore);
            SaveTool.Write(w, timesDone);

            SaveTool.Write(w, timesPlayed);
            SaveTool.Write(w, highScoreRound);

            SaveTool.Write(w, continueAdStarted);
            SaveTool.Write(w, continueAdFinished);
            SaveTool.Write(w, rewardAdStarted);
            SaveTool.Write(w, rewardAdFinished);

            SaveTool.Write(w, fbStarted);
            SaveTool.Write(w, fbFinished);

            SaveTool.Write(w, shopTimes);
            SaveTool.Write(w, leaderboardTimes);
            SaveTool.Write(w, achievementTimes);

            SaveTool.Write(w, languageIndex);

            SaveTool.Write(w, firstUse);
            SaveTool.Write(w, hasAllowedGoogleAnalytics);
        }

        /// <summary>
        /// Must consume fields in exactly the order Write produced them, because a BinaryReader
        /// stream has no field tags to realign on.
        /// </summary>
        public void Read(BinaryReader r)
        {
            LoadTool.Read(r, out bgmOn);
            LoadTool.Read(r, out sfxOn);
            LoadTool.Read(r, out isValidated);
            LoadTool.Read(r, out hasDoneTutorial);

            LoadTool.Read(r, out coins);
            LoadTool.Read(r, out highestScore);
            LoadTool.Read(r, out timesDone);

            LoadTool.Read(r, out timesPlayed);
            LoadTool.Read(r, out highScoreRound);

            LoadTool.Read(r, out continueAdStarted);
            LoadTool.Read(r, out continueAdFinished);
            LoadTool.Read(r, out rewardAdStarted);
            LoadTool.Read(r, out rewardAdFinished);

            LoadTool.Read(r, out fbStarted);
            LoadTool.Read(r, out fbFinished);

            LoadTool.Read(r, out shopTimes);
            LoadTool.Read(r, out leaderboardTimes);
            LoadTool.Read(r, out achievementTimes);

            LoadTool.Read(r, out languageIndex);
            
            LoadTool.Read(r, out firstUse);
            LoadTool.Read(r, out hasAllowedGoogleAnalytics);
        }

        #endregion
    }

    /// <summary>
    /// Variable-length records: stars and highScores hold 32 entries, while unlockedChars and
    /// charHighScore hold 20. Write and Read here cover only the two character arrays, in encrypted
    /// form.
    /// </summary>
    struct ArrayData : ILoadTool, ISaveTool
    {
        // Pre-initialized
        public int[] stars;

        public int[] highScores;

        // Special saving for encrypted arrays
        public bool[] unlockedChars;
        public int[] charHighScore;

        public string cellNum;

        /// <summary>
        /// Must run before Read, because Read sizes each encrypted block from the byte length of
        /// the arrays allocated here.
        /// </summary>
        public void Init()
        {
            stars = new int[32];
            highScores = new int[32];

            unlockedChars = new bool[20];
            charHighScore = new int[20];

            cellNum = string.Empty;

            for (int i = 0; i < unlockedChars.Length; i++)
            {
                unlockedChars[i] = false;
            }

            for (int i = 0; i < charHighScore.Length; i++)
            {
                charHighScore[i] = 0;
            }
        }

        /// <summary>
        /// EncryptSaveData keeps the bit count of its input, so each block written here is as long
        /// as the plain byte form of its array, which Read relies on.
        /// </summary>
        public void Write(BinaryWriter w)
        {
            SaveTool.Write(w, EncryptionLib.EncryptBoolSaveData(unlockedChars));
            SaveTool.Write(w, EncryptionLib.EncryptIntSaveData(charHighScore));
        }

        public void Read(BinaryReader r)
        {
            // The block length is taken from the current 20-entry array, so a file written with a
            // different array length would be read at the wrong offsets.
            byte[] unlocked = null; LoadTool.Read(r, out unlocked, TypeConverter.ToByteArray(unlockedChars).Length);

            unlockedChars = EncryptionLib.DecryptBoolSaveData(unlocked);

            byte[] highscore = null; LoadTool.Read(r, out highscore, TypeConverter.ToByteArray(charHighScore).Length);

            charHighScore = EncryptionLib.DecryptIntSaveData(highscore);
        }
    }

    #endregion

    #region Privates And Codes

    /// <summary>
    /// File name only; _Dir prepends the platform folder.
    /// </summary>
    const string FILE_NAME = "com.pelmevel.ClumsyGolf.SaveData.bin";

    Data m_data = new Data();
    ArrayData m_arrayData = new ArrayData();
    
    /// <summary>
    /// Order matters here. Init gives every field a default before _LoadData runs, so a missing or
    /// unreadable file still leaves usable values. ArrayData.Read also needs the Init-sized arrays
    /// to know how many bytes to read.
    /// </summary>
    protected override void _Initialize(params object[] param)
    {
        s_instance = this;

        m_data = new Data();
        m_arrayData = new ArrayData();
        
		m_data.Init();
        m_arrayData.Init();

        _LoadData();

        m_hasInitialized = true;
    }

    protected override bool _HasInitialized()
    {
        return m_hasInitialized;
    }

    protected override void _Dispose()
    {

    }

    public void SaveToDevice()
    {
        _SaveData();
    }

    /// <summary>
    /// Copies the struct's marshalled form, not its managed layout. With the default sequential
    /// layout and bool marshalled as a four-byte value, the 6 bools and 16 ints of Data give 22 × 4
    /// = 88 bytes. StructureToPtr is told not to destroy an old structure, since the freshly
    /// allocated buffer holds none.
    /// </summary>
    private byte[] _ConvertStructToBytes(Data myStruct)
    {
        int objSize = Marshal.SizeOf(myStruct);
        byte[] byteArray = new byte[objSize];

        //Allocate a pointer for the size of our object
        IntPtr ptr = Marshal.AllocHGlobal(objSize);

        //Convert object into pointer
        Marshal.StructureToPtr(myStruct, ptr, false);

        //Copy pointer into byte array
        Marshal.Copy(ptr, byteArray, 0, objSize);

        //Free up memory
        Marshal.FreeHGlobal(ptr);

        return byteArray;
    }

    /// <summary>
    /// Inverse of _ConvertStructToBytes: it reads exactly Marshal.SizeOf(Data) bytes from the start
    /// of myBytes and ignores any bytes past that. A null or shorter array makes Marshal.Copy
    /// throw, which _LoadData catches.
    /// </summary>
    private Data _ConvertBytesToStructData(byte[] myBytes)
    {
        Data myStruct = new Data();

        int objsize = Marshal.SizeOf(typeof(Data));

        //Allocate a pointer for the size of our object
        IntPtr ptr = Marshal.AllocHGlobal(objsize);

        Marshal.Copy(myBytes, 0, ptr, objsize);

        myStruct = (Data)Marshal.PtrToStructure(ptr, myStruct.GetType());

        Marshal.FreeHGlobal(ptr);

        return myStruct;
    }

    #endregion

    #region Get & Save

    /// <summary>
    /// Returns a boxed value whose type depends on id: bool for flags, int for counters, string for
    /// CellNum and the live bool[] for UnlockedChars. Keys without a returning case, including
    /// Stars, Puzzles and CharHighScore, fall through to a boxed false, so casting that result to
    /// int throws InvalidCastException. param is not read.
    /// </summary>
    public object Get(DataID id, params object[] param)
    {
        #region Returns

        switch (id)
        {
            case DataID.High_Score:     return m_data.highestScore;
            case DataID.CellNum:        return m_arrayData.cellNum;
            case DataID.BGM_On:         return m_data.bgmOn;
            case DataID.SFX_On:         return m_data.sfxOn;
            case DataID.Coins:          return m_data.coins;
            case DataID.Puzzles:        break;
            case DataID.Stars:          break;
            case DataID.UnlockedChars:  return m_arrayData.unlockedChars;
            case DataID.CharHighScore:  break;
            case DataID.IsValidated: return m_data.isValidated;
            case DataID.HasDoneTutorial: return m_data.hasDoneTutorial;
            case DataID.TimesDone: return m_data.timesDone;

            case DataID.HasAllowedGoogleAnalytics: return m_data.hasAllowedGoogleAnalytics;
            default:                    break;
        }

        #endregion

        return false;
    }

    /// <summary>
    /// Only the bool keys that have a case are stored; every other key, including CellNum and the
    /// array keys, is ignored. For stored keys newVal must be a boxed bool, or the cast throws.
    /// Changes stay in memory until SaveToDevice.
    /// </summary>
    public void Save(DataID id, object newVal, params object[] param)
    {
        #region Saves

        switch (id)
        {
            case DataID.CellNum:        break;
            case DataID.BGM_On:        m_data.bgmOn = (bool)newVal;     break;
            case DataID.SFX_On:        m_data.sfxOn = (bool)newVal;     break;
            case DataID.Puzzles:        break;
            case DataID.Stars:          break;
            case DataID.UnlockedChars:  break;
            case DataID.CharHighScore: break;
            case DataID.IsValidated: m_data.isValidated = (bool)newVal; break;
            case DataID.HasDoneTutorial: m_data.hasDoneTutorial = (bool)newVal; break;

            case DataID.HasAllowedGoogleAnalytics: m_data.hasAllowedGoogleAnalytics = (bool)newVal; break;
            default:                    break;
        }

        #endregion
    }

    /// <summary>
    /// Flips the BGM or SFX flag in memory; any other key does nothing.
    /// </summary>
    public void Toggle(DataID id)
    {
        #region Toggle Sound / Music

        switch (id)
        {
            case DataID.BGM_On:
                m_data.bgmOn = !m_data.bgmOn;
                if (SoundManager.Instance != null)
                {
                }
                break;
            case DataID.SFX_On:
                m_data.sfxOn = !m_data.sfxOn;
                if (SoundManager.Instance != null)
                {
                }
                break;
            default:                    break;
        }
        #endregion
    }

    #endregion

    #region Save & Return Field Values

    #region Special IncrementTimesDone Method

    /// <summary>
    /// Positive values add and negative ones remove, and the result is clamped to 0..99999: 50
    /// coins with -80 ends at 0, and 99990 with +20 ends at 99999. The addition happens before the
    /// clamp, so in the default unchecked context a sum past int.MaxValue wraps negative and then
    /// clamps to 0.
    /// </summary>
    public void AddRemoveCoins(int coins)
    {
        m_data.coins += coins;
        m_data.coins = Mathf.Clamp(m_data.coins, 0, 99999);
    }

    /// <summary>
    /// Returns the count from before this call, so the first call on fresh data returns 0 and
    /// leaves 1 stored.
    /// </summary>
    public int IncrementTimesDone()
    {
        int value = m_data.timesDone;
        m_data.timesDone++;

        return value;
    }

    #endregion

    #region Special Character Handling

    /// <summary>
    /// Keeps only a strictly higher score. Returns false for an index outside the array or a score
    /// not above the stored one, and true when the score replaced it. The array is shared by
    /// reference, so the write through scores already updates the stored data.
    /// </summary>
    public bool SaveHighScore(int recipeIndex, int score)
    {
        int[] scores = m_arrayData.highScores;

        if (recipeIndex < 0 || recipeIndex >= scores.Length) return false;

        if (score > scores[recipeIndex])
            scores[recipeIndex] = score;
        else
            return false;

        m_arrayData.highScores = scores;

        return true;
    }

    /// <summary>
    /// Returns -1 for an index outside the array; a stored score can otherwise legitimately be 0.
    /// </summary>
    public int GetScore(int recipeIndex)
    {
        int[] scores = m_arrayData.highScores;
        if (recipeIndex < 0 || recipeIndex >= scores.Length) return -1;

        return scores[recipeIndex];
    }

    /// <summary>
    /// Keeps the larger star value per slot. The index is not range-checked, so a value outside the
    /// array throws IndexOutOfRangeException.
    /// </summary>
    public void SaveStars(int recipeIndex, int stars)
    {
        int[] s = m_arrayData.stars;
        if (stars > s[recipeIndex])
            s[recipeIndex] = stars;
        else
            return;

        m_arrayData.stars = s;
    }

    /// <summary>
    /// Returns -1 only when the array is missing; the index itself is used unchecked.
    /// </summary>
    public int GetStars(int recipeIndex)
    {
        if (m_arrayData.stars == null) return -1;
        return m_arrayData.stars[recipeIndex];
    }

    /// <summary>
    /// When the array is missing, returns a new all-false array of 20 that is not stored, so
    /// changes to it are lost. Otherwise it returns the live array, and edits to that array change
    /// the saved data.
    /// </summary>
    public bool[] GetUnlockedChars()
    {
        if (m_arrayData.unlockedChars == null) return new bool[20];
        return m_arrayData.unlockedChars;
    }

    /// <summary>
    /// Stores the caller's array itself, not a copy. A null here makes HasUnlockedChar report false
    /// and UnlockChar do nothing.
    /// </summary>
    public void SaveUnlockedChars(bool[] chars)
    {
        m_arrayData.unlockedChars = chars;
    }

    /// <summary>
    /// Both this getter and the setter below index the 20-slot array unchecked, so an index outside
    /// 0..19 throws IndexOutOfRangeException.
    /// </summary>
    public int GetCharacterHighScore(int index)
    {
        return m_arrayData.charHighScore[index];
    }

    public void SaveCharacterHighScore(int index, int score)
    {
        m_arrayData.charHighScore[index] = score;
    }

    public int GetCoins()
    {
        return m_data.coins;
    }

    /// <summary>
    /// Sets coins directly, without the 0..99999 clamp that AddRemoveCoins applies.
    /// </summary>
    public void SaveCoins(int coins)
    {
        m_data.coins = coins;
    }

    public int GetHighScore()
    {
        return m_data.highestScore;
    }

    /// <summary>
    /// Overload for the overall best score. Unlike SaveHighScore(int, int), it overwrites
    /// unconditionally, even with a lower score.
    /// </summary>
    public void SaveHighScore(int score)
    {
        m_data.highestScore = score;
    }

    public int GetCurrentCharIndex()
    {
        return m_data.currentCharacter;
    }

    /// <summary>
    /// Stored as given, with no check against the 20 character slots.
    /// </summary>
    public void SaveCurrentCharIndex(int index)
    {
        m_data.currentCharacter = index;
    }

    public bool GetFirstUse()
    {
        return m_data.firstUse;
    }

    /// <summary>
    /// Can only set the flag to true; there is no setter for false.
    /// </summary>
    public void SaveFirstUse()
    {
        m_data.firstUse = true;
    }

    public int GetHighScoreRound()
    {
        return m_data.highScoreRound;
    }

    public void SaveHighScoreRound(int round)
    {
        m_data.highScoreRound = round;
    }

    public int GetTimesPlayed()
    {
        return m_data.timesPlayed;
    }

    public void SaveTimesPlayed(int times)
    {
        m_data.timesPlayed = times;
    }

    /// <summary>
    /// The ad, share, shop, achievement and leaderboard counters below are plain stores: callers do
    /// their own counting and pass in the new total.
    /// </summary>
    public int GetContinueAdStarted()
    {
        return m_data.continueAdStarted;
    }

    public void SaveContinueAdStarted(int times)
    {
        m_data.continueAdStarted = times;
    }

    public int GetContinueAdFinished()
    {
        return m_data.continueAdFinished;
    }

    public void SaveContinueAdFinished(int times)
    {
        m_data.continueAdFinished = times;
    }

    public int GetRewardAdStarted()
    {
        return m_data.rewardAdStarted;
    }

    public void SaveRewardAdStarted(int times)
    {
        m_data.rewardAdStarted = times;
    }

    public int GetRewardAdFinished()
    {
        return m_data.rewardAdFinished;
    }

    public void SaveRewardAdFinished(int times)
    {
        m_data.rewardAdFinished = times;
    }

    public int GetFBStarted()
    {
        return m_data.fbStarted;
    }

    public void SaveFBStarted(int times)
    {
        m_data.fbStarted = times;
    }

    public int GetFBFinished()
    {
        return m_data.fbFinished;
    }

    public void SaveFBFinished(int times)
    {
        m_data.fbFinished = times;
    }

    public int GetShopTimes()
    {
        return m_data.shopTimes;
    }

    public void SaveShopTimes(int times)
    {
        m_data.shopTimes = times;
    }

    public int GetAchievementTimes()
    {
        return m_data.achievementTimes;
    }

    public void SaveAchievementTimes(int times)
    {
        m_data.achievementTimes = times;
    }

    public int GetLeaderboardTimes()
    {
        return m_data.leaderboardTimes;
    }

    public void SaveLeaderboardTimes(int times)
    {
        m_data.leaderboardTimes = times;
    }

    public int GetLanguageIndex()
    {
        return m_data.languageIndex;
    }

    public void SaveLanguageIndex(int index)
    {
        m_data.languageIndex = index;
    }

    /// <summary>
    /// These getters and setters read and write the same flags that Get, Save and Toggle use for
    /// BGM_On and SFX_On.
    /// </summary>
    public bool GetBGMOn()
    {
        return m_data.bgmOn;
    }

    public void SaveBGMOn(bool bgm)
    {
        m_data.bgmOn = bgm;
    }

    public bool GetSoundOn()
    {
        return m_data.sfxOn;
    }

    public void SaveSoundOn(bool sound)
    {
        m_data.sfxOn = sound;
    }

    #endregion

    #region Useful Star Methods

    /// <summary>
    /// Treats stars as four groups of 8 slots for levels 1 to 4; level 2, for instance, checks
    /// indices 8 to 15. Returns true only when every slot in the group holds more than 1. Returns
    /// false for a level outside 1..4 or a missing array.
    /// </summary>
    public bool HasStarOnLevel(int level)
    {
        if (level < 1 || level > 4 || m_arrayData.stars == null) return false;

        level--;

        for (int i = (level * 8); i < 8 + (level * 8); i++)
        {
            if (m_arrayData.stars[i] <= 1)
                return false;
        }
        return true;
    }

    /// <summary>
    /// Sums _ConvertStars over every slot and adds one for each level group that HasStarOnLevel
    /// accepts. With 32 slots the total therefore ranges from 0 to 32 × 3 + 4 = 100.
    /// </summary>
    public int TotalStars
    {
        get
        {
            int totalStars = 0;

            if (m_arrayData.stars != null)
            {
                foreach (var item in m_arrayData.stars)
                {
                    totalStars += _ConvertStars(item);
                }
            }

            if (HasStarOnLevel(1)) totalStars++;
            if (HasStarOnLevel(2)) totalStars++;
            if (HasStarOnLevel(3)) totalStars++;
            if (HasStarOnLevel(4)) totalStars++;

            return totalStars;
        }
    }

    /// <summary>
    /// Counts how many of 2, 3 and 5 divide the value evenly: 30 gives 3, 6 gives 2, 4 gives 1, and
    /// 1 or 7 give 0. Zero is returned early because it is divisible by all three and would
    /// otherwise count 3.
    /// </summary>
    private int _ConvertStars(int stars)
    {
        int value = 0;
        if (stars == 0) return value;
        if ((stars % 2) == 0) value++;
        if ((stars % 3) == 0) value++;
        if ((stars % 5) == 0) value++;
        return value;
    }

    #endregion

    #region Character Lock/Unlock Methods

    /// <summary>
    /// An index outside 0..19 or a missing array reports locked instead of throwing.
    /// </summary>
    public bool HasUnlockedChar(int charIndex)
    {
        if (m_arrayData.unlockedChars == null) return false;
        if (charIndex < 0 || charIndex > 19) return false;

        return m_arrayData.unlockedChars[charIndex];
    }

    /// <summary>
    /// Silently ignores an index outside 0..19 or a missing array. The change stays in memory until
    /// SaveToDevice.
    /// </summary>
    public void UnlockChar(int charIndex)
    {
        if (m_arrayData.unlockedChars == null) return;
        if (charIndex < 0 || charIndex > 19) return;

        m_arrayData.unlockedChars[charIndex] = true;
    }

    #endregion

    #endregion

    #region Save & Load

    /// <summary>
    /// Full file path, despite the name. iOS and Android use the writable persistentDataPath; every
    /// other platform, including the editor, uses dataPath.
    /// </summary>
    private string _Dir
    {
        get
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
                return Application.persistentDataPath + "/" + FILE_NAME;
            else if (Application.platform == RuntimePlatform.Android)
                return Application.persistentDataPath + "/" + FILE_NAME;
            else
                return Application.dataPath + "/" + FILE_NAME;
        }
    }

    /// <summary>
    /// Writes the whole file from scratch, since FileMode.Create truncates an existing one.
    /// ArrayData goes first and the marshalled Data bytes second, the order _LoadData reads. Any
    /// exception is logged and reported as false.
    /// </summary>
    private bool _SaveData()
    {
        // _ValidateDirectoryFolder always returns true, so this guard never stops the save.
        if (_ValidateDirectoryFolder(_Dir, FILE_NAME) == false)
            return false;

        try
        {
            using (FileStream file = File.Open(_Dir, FileMode.Create))
            {
                using (BinaryWriter w = new BinaryWriter(file))
                {
                    SaveTool.WriteStruct<ArrayData>(w, ref m_arrayData);
                    SaveTool.Write(w, _ConvertStructToBytes(m_data));

                    w.Close();
                }
                file.Close();
            }

            return true;
        }
        catch (Exception e)
        {
            Debug.LogException(e);
            return false;
        }
    }

    /// <summary>
    /// Reads the two sections in the order _SaveData wrote them, overwriting the Init defaults. The
    /// Data section's length comes from the marshalled size of the current struct, 88 bytes as
    /// traced in _ConvertStructToBytes.
    /// </summary>
    private bool _LoadData()
    {
        if (_ValidateDirectoryFolder(_Dir, FILE_NAME) == false)
            return false;

        try
        {
            // FileMode.Open throws when the file is missing, which sends a first run into the
            // catch below.
            using (FileStream file = File.Open(_Dir, FileMode.Open))
            {
                using (BinaryReader r = new BinaryReader(file))
                {
                    LoadTool.ReadStruct<ArrayData>(r, ref m_arrayData);

                    byte[] dataBytes = null;
                    LoadTool.Read(r, out dataBytes, _ConvertStructToBytes(m_data).Length);
                    m_data = _ConvertBytesToStructData(dataBytes);

                    r.Close();
                }
                file.Close();
            }

            return true;
        }
        catch (Exception e)
        {
            // If a file exists, it is copied to a .bak path, replacing any earlier backup.
            // SaveToDevice then rewrites the main file from what is in memory: the Init defaults,
            // or array values already read before the failure. m_data is only assigned after a
            // full conversion.
            if (File.Exists(_Dir))
            {
                // A save that exists but cannot be read is kept aside, not written over.
                Debug.LogException(e);
                File.Copy(_Dir, _Dir + ".bak", true);
            }
            Debug.Log("No data found. Creating new save file at " + _Dir);
            SaveToDevice();
            return false;
        }
    }

    /// <summary>
    /// Always reports success; both file methods call it before touching the file.
    /// </summary>
    private bool _ValidateDirectoryFolder(string fileDir, string fileName)
    {
        return true;
    }

    #endregion
}
