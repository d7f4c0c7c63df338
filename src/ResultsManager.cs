/*
 * Builds and runs the end-of-round results screen. On initialization it reports achievements and
 * scores and records play statistics. It then picks one of four layouts from the round's bounce
 * count, the stored high score, a random roll and whether a rewarded video is ready, loads the
 * matching language-specific prefab and wires its buttons. The chosen layout is kept in
 * m_resultsType and the live prefab in m_resultsObj, and the button, Facebook and ad handlers all
 * read these fields. Pressing the ad button destroys the results object, plays a rewarded video
 * and, through one of three outcome callbacks, shows a reward or failure panel while GameManager
 * is set to an ad-confirmation state. _Update watches for a tap in that state and calls AdResult,
 * which rebuilds the no-ads layout and its buttons.
 */
using UnityEngine;
using System.Collections.Generic;
using PRIRORA.Ads;
using PRIRORA.UI;

/// <summary>
/// Singleton manager for the results screen. _Initialize stores the instance in the static
/// s_manager, so only the most recently initialized instance is reachable through Instance.
/// </summary>
public class ResultsManager : Manager
{
    /// <summary>
    /// Layout variants for the results screen. Size is not a layout: it is the initial value of
    /// m_resultsType and means that no variant has been picked yet.
    /// </summary>
    public enum Type
    {
        /// <summary>
        /// Plain results with no ad offer; it is also the layout that AdResult rebuilds after any
        /// ad confirmation panel.
        /// </summary>
        NoAds,
        /// <summary>
        /// Normal results plus the rewarded-video offer; chosen only on one random roll in four,
        /// when no new record was set.
        /// </summary>
        WithAds,
        HighScore,
        /// <summary>
        /// Record layout with the ad offer. Both record layouts show the new-top-score message in
        /// the high-score slot instead of the stored value.
        /// </summary>
        HighScoreAds,
        /// <summary>
        /// Acts as the 'not chosen' marker. The layout switch in _Initialize has no case for it, so
        /// no prefab is created if it is still the value.
        /// </summary>
        Size
    }

    #region Constants
    // Child object paths in the results prefabs
    private const string PLAY_BUTTON = "play";
    /// <summary>
    /// Each path is passed to Transform.FindChild relative to the results prefab root, and a slash
    /// reaches a nested child, so 'coins/text' is the text inside the coins group. If a child is
    /// renamed in a prefab, its path here must change too, or the lookups return null.
    /// </summary>
    private const string CHARACTER_BUTTON = "characters";
    private const string AD_BUTTON = "ad";
    private const string FB_BUTTON = "fb";
    private const string ACHIEVE_BUTTON = "achievement";
    private const string LEADER_BUTTON = "leader";
    private const string SETTINGS_BUTTON = "settings";
    private const string BACK_BUTTON = "back";
    private const string COINS_GROUP = "coins";
    private const string COINS_DISP = "coins/text";
    private const string SCORE_DISP = "frame/score";
    private const string HIGHSCORE_DISP = "frame/top score";
    private const string SCORE_TEXT = "frame/text";
    /// <summary>
    /// The two play-button labels. OnOverPlay and OnOffPlay look them up under the play button
    /// itself by the bare names 'text over' and 'text under'.
    /// </summary>
    private const string PLAY_OVER = "play/text over";
    private const string PLAY_UNDER = "play/text under";
    /// <summary>
    /// These two labels are looked up with null checks and are filled only when present. OnOverAds
    /// and OnOffAds find them by the same names written as literals.
    /// </summary>
    private const string WATCH_VIDEO = "watch text";
    private const string COINS_TEXT = "coins text";
    #endregion
    
    #region Variables
    // Singleton variable
    private static ResultsManager s_manager = null;
    
    // How the player did
    private Type m_resultsType = Type.Size;
    
    // Game objects
    private GameObject m_resultsObj;
    /// <summary>
    /// Refers to the score number after a layout is built. In _CreateWithAdsHighscore with a
    /// non-zero language index it is reassigned to the 'frame/text' label instead.
    /// </summary>
    private TextMesh m_scoreText;
    private TextMesh m_highScoreText;
    /// <summary>
    /// Cast from DataManager's language index during initialization and then used to pick prefabs
    /// and text. The hover handlers and the play-sprite choice read GetLanguageIndex directly
    /// instead.
    /// </summary>
    private LanguageManager.LanguageID m_currentLanguage;
    private UIButton m_settingsButton;
    private UIButton m_costumeButton;
    private UIButton m_playButton;
    private UIButton m_backButton;
    /// <summary>
    /// Character, play-count and character-best values. They are loaded in _Initialize only when
    /// ResultsFlag is clear and DataManager exists; otherwise they keep their default of zero.
    /// </summary>
    private int m_currentCharacterIndex;
    private int m_characterHighScore;
    private int m_totalPlays;

    /// <summary>
    /// Running counts of rewarded videos started and completed. OnPressAds and _GiveRewardForAd
    /// increment these fields and save them, so each saved value is the field's current value plus
    /// one.
    /// </summary>
    private int m_rewardAdStarted;
    private int m_rewardAdFinished;
    /// <summary>
    /// Overlay shown while a rewarded video plays. Each of the three outcome callbacks destroys it
    /// and resets the field to null.
    /// </summary>
    private GameObject m_cover;
    /// <summary>
    /// The reward or failure panel. AdResult acts only while this is non-null, and it clears the
    /// field when it destroys the panel.
    /// </summary>
    private GameObject m_confirmationObj;
    /// <summary>
    /// Holds the last touch read by _Update; only its phase is inspected.
    /// </summary>
    private TapHandler.Touch m_touch = default(TapHandler.Touch);
    /// <summary>
    /// Aspect-ratio scale taken from Main. It is multiplied into the local scale of the results
    /// object, the ad cover and the confirmation panel. For example, a prefab at scale (1,1,1) with
    /// an AspectScale of (0.9,1,1) ends up at (0.9,1,1).
    /// </summary>
    private Vector3 m_defaultScale = Vector3.one;
    #endregion

    #region Accessors
    /// <summary>
    /// Null until _Initialize has run on an instance.
    /// </summary>
    public static ResultsManager Instance
    {
        get { return s_manager; }
    }
    
    /// <summary>
    /// Stays Type.Size until _Initialize picks a layout.
    /// </summary>
    public Type ResultsType
    {
        get { return m_resultsType; }
    }
    #endregion

    #region Implemented functions
    /// <summary>
    /// Checks the shared static singleton, so it reports initialized as soon as any instance has
    /// run _Initialize.
    /// </summary>
    protected override bool _HasInitialized()
    {
        // See if the manager's been initialized
        if (s_manager != null)
            return true;
        
        return false;
    }

    /// <summary>
    /// Runs in a fixed order: singleton and settings; reporting and saving for this round (skipped
    /// when ResultsFlag is set); layout choice; prefab creation; then button wiring on
    /// m_resultsObj. The record check must read GameManager.HighScore before it is overwritten, so
    /// the new record is saved only after the layout has been decided. If no rewarded video is
    /// loaded, one is requested up front so that an ad might be offered.
    /// </summary>
    protected override void _Initialize(params object[] param)
    {
        // Set singleton variable
        s_manager = this;
        
        // Set the default scale for the placeholders
        m_defaultScale = Main.Instance.AspectScale;
        
        // Set the language
        m_currentLanguage = (LanguageManager.LanguageID)DataManager.Instance.GetLanguageIndex();
        
        // Set up the FB delegate
        if (FacebookManager.Instance != null)
            FacebookManager.Instance.SetFBDelegate(_OnFBDelegate);
        
        // Precache stuff
        if (!AdManager.Instance.IsAdAvailable(AdType.Rewarded_Video))
            AdManager.Instance.PrecacheAd(AdType.Rewarded_Video, null, null);

        // When ResultsFlag is set, this whole reporting and saving block is skipped. Further down,
        // no ad layout is offered and a record is not saved again.
        if (!GameManager.Instance.ResultsFlag)
        {
            // Achievements and leaderboard scores are reported only when a SocialManager exists;
            // the statistics below run either way.
            if (SocialManager.Instance != null)
            {
                // Report achievements
                SocialManager.Instance.ReportAchievement(SocialData.Achievement.Amateur_Golfer);
                // The thresholds are cumulative, so every threshold the count passes is reported
                // in one call sequence. A round with 12 bounces reports Amateur_Golfer, Par (over
                // 0), Birdie (over 4) and Eagle (over 9), but not Albatross (needs 20) or
                // Hole_in_one (needs 99).
                if (GameManager.Instance.BounceCount > 0)
                    SocialManager.Instance.ReportAchievement(SocialData.Achievement.Par);
                if (GameManager.Instance.BounceCount > 4)
                    SocialManager.Instance.ReportAchievement(SocialData.Achievement.Birdie);
                if (GameManager.Instance.BounceCount > 9)
                    SocialManager.Instance.ReportAchievement(SocialData.Achievement.Eagle);
                if (GameManager.Instance.BounceCount > 19)
                    SocialManager.Instance.ReportAchievement(SocialData.Achievement.Albatross);
                if (GameManager.Instance.BounceCount > 98)
                    SocialManager.Instance.ReportAchievement(SocialData.Achievement.Hole_in_one);

                // Report scores
                switch (GameManager.Instance.CurrentCharacterIndex)
                {
                    // Character indices 13, 17, 18 and 19 each post to their own leaderboard.
                    // OnOffCostume maps the same indices to the neanderthal, wizard, alien and
                    // clock faces.
                    case 13:
                        SocialManager.Instance.ReportScore(SocialData.Leaderboard.Neanderthal_High_Scores, GameManager.Instance.BounceCount);
                        break;
                    case 17:
                        SocialManager.Instance.ReportScore(SocialData.Leaderboard.Wizard_High_Scores, GameManager.Instance.BounceCount);
                        break;
                    case 18:
                        SocialManager.Instance.ReportScore(SocialData.Leaderboard.Alien_High_Scores, GameManager.Instance.BounceCount);
                        break;
                    case 19:
                        SocialManager.Instance.ReportScore(SocialData.Leaderboard.Clock_High_Scores, GameManager.Instance.BounceCount);
                        break;
                    // Any other character index posts to the overall leaderboard.
                    default:
                        SocialManager.Instance.ReportScore(SocialData.Leaderboard.Overall_High_Scores, GameManager.Instance.BounceCount);
                        break;
                }
            }

            // Get stats for analytics
            if (DataManager.Instance != null)
            {
                // Loaded here so that the counters, the FB post and the character statistics later
                // on this screen all use the same values.
                m_currentCharacterIndex = GameManager.Instance.CurrentCharacterIndex;
                m_totalPlays = DataManager.Instance.GetTimesPlayed();
                m_characterHighScore = DataManager.Instance.GetCharacterHighScore(m_currentCharacterIndex);
                m_rewardAdStarted = DataManager.Instance.GetRewardAdStarted();
                m_rewardAdFinished = DataManager.Instance.GetRewardAdFinished();
            }

            // Record these stats
            // Number of times played
            m_totalPlays++;
            // The play count is logged after the increment, so the first play is logged as 1. It
            // is logged together with the stored high score and the play number on which that
            // score was set.
            AnalyticsUtil.LogNumTimesPlayed(m_totalPlays, 
                                            DataManager.Instance.GetHighScore(), 
                                            DataManager.Instance.GetHighScoreRound());
            // Saved to DataManager but not written to the device here. SaveToDevice runs below
            // only on a new character best or a new overall record.
            DataManager.Instance.SaveTimesPlayed(m_totalPlays);

            // Character high scores
            if (GameManager.Instance.BounceCount > m_characterHighScore)
            {
                // A new per-character best is stored and flushed immediately, and an equal score
                // does not count. With a best of 10, a round of 10 bounces leaves it unchanged and
                // a round of 11 replaces it.
                m_characterHighScore = GameManager.Instance.BounceCount;
                DataManager.Instance.SaveCharacterHighScore(m_currentCharacterIndex, 
                                                            m_characterHighScore);
                DataManager.Instance.SaveToDevice();
            }

            // Character usage stats
            AnalyticsUtil.LogUseCharacter(m_currentCharacterIndex, m_characterHighScore);
        }

        // A layout is picked only if none has been picked yet. A new record gives HighScoreAds
        // when a rewarded video is ready and ResultsFlag is clear, and HighScore otherwise.
        // Without a record, a random roll gives NoAds three times in four; on the remaining roll
        // it gives WithAds under the same ad condition, and NoAds otherwise.
        if (m_resultsType == Type.Size)
        {
            // The comparison is strictly greater, so matching the stored high score is not a
            // record and falls through to the random roll.
            if (GameManager.Instance.BounceCount > GameManager.Instance.HighScore)
            {
                if (AdManager.Instance != null)
                {
                    // The ad offer needs both a loaded rewarded video and a clear ResultsFlag.
                    if (AdManager.Instance.IsAdAvailable(AdType.Rewarded_Video) && !GameManager.Instance.ResultsFlag)
                        m_resultsType = Type.HighScoreAds;
                    else
                    {
                        // Precache an ad
                        AdManager.Instance.PrecacheAd(AdType.Rewarded_Video, null, null);

                        // No ad can be offered now, so one is requested for a later screen and the
                        // plain record layout is used.
                        m_resultsType = Type.HighScore;
                    }
                }
                else
                    m_resultsType = Type.HighScore;

                // With ResultsFlag set, the record layout is still shown but nothing is saved or
                // logged again.
                if (!GameManager.Instance.ResultsFlag)
                {
                    // Stores the new record in memory and on the device. The record round saved is
                    // the play number incremented above, so a record set on the seventh play
                    // stores 7.
                    GameManager.Instance.HighScore = GameManager.Instance.BounceCount;
                    DataManager.Instance.SaveHighScoreRound(m_totalPlays);
                    DataManager.Instance.SaveHighScore(GameManager.Instance.BounceCount);
                    DataManager.Instance.SaveToDevice();

                    // Logged only once per record, together with the play number on which it
                    // happened.
                    AnalyticsUtil.LogHighScore(GameManager.Instance.BounceCount, 
                                               m_totalPlays);
                }
            }
            else if (Random.Range(0, 4) > 0)
                m_resultsType = Type.NoAds;
            else
            {
                // Reached on the one roll in four where Random.Range(0, 4), which returns an
                // integer from 0 to 3, gives 0.
                if (AdManager.Instance != null)
                {
                    if (AdManager.Instance.IsAdAvailable(AdType.Rewarded_Video) && !GameManager.Instance.ResultsFlag)
                        m_resultsType = Type.WithAds;
                    else
                    {
                        // Precache an ad
                        AdManager.Instance.PrecacheAd(AdType.Rewarded_Video, null, null);

                        // Same fallback as in the record branch: request a video for next time and
                        // show the plain layout.
                        m_resultsType = Type.NoAds;
                    }
                }
                else
                    m_resultsType = Type.NoAds;
            }
        }

        // Each _Create method assigns m_resultsObj from a language-specific prefab. Type.Size has
        // no case and creates nothing, which skips the button wiring below.
        switch (m_resultsType)
        {
            case Type.NoAds:
                _CreateNoAdsResults(m_currentLanguage);
                break;
            case Type.WithAds:
                _CreateWithAdsResults(m_currentLanguage);
                break;
            case Type.HighScore:
                _CreateNoAdsHighscore(m_currentLanguage);
                break;
            case Type.HighScoreAds:
                _CreateWithAdsHighscore(m_currentLanguage);
                break;
        }

        // Now that all the buttons have been created, do a slight tweak for aspect ratio
        if (m_resultsObj != null)
        {
            // Tweak
            m_resultsObj.transform.localScale = new Vector3(
                m_resultsObj.transform.localScale.x * m_defaultScale.x,
                m_resultsObj.transform.localScale.y * m_defaultScale.y,
                m_resultsObj.transform.localScale.z * m_defaultScale.z);

            // Create buttons
            m_playButton = UILib.AddDefaultButton(m_resultsObj.transform.FindChild(PLAY_BUTTON), 
                OnPressPlay);
            // Language index 0 uses the older pressed sprite for the play button, and any other
            // index uses the newer one. The same index test gates OnOverPlay and OnOffPlay.
            if (DataManager.Instance.GetLanguageIndex() != 0)
                m_playButton.SetAnimation(UIButton.HoverAnimTypes.SPRITE_SWAP,
                                      ResourceLoader.GetResource(SpriteID.PlayButton));
            else
                m_playButton.SetAnimation(UIButton.HoverAnimTypes.SPRITE_SWAP,
                                      ResourceLoader.GetResource(SpriteID.PlayButtonOld));
            // The hover handlers move and recolour the play labels, and they act only for a
            // non-zero language index.
            m_playButton.HoverOverDeleg = OnOverPlay;
            m_playButton.HoverOffDeleg = OnOffPlay;
            
            // The character button shows the current character's face. Calling OnOffCostume right
            // away sets the resting face before any hover happens.
            m_costumeButton = UILib.AddDefaultButton(m_resultsObj.transform.FindChild(CHARACTER_BUTTON), 
                OnPressCharacterScreen);
            m_costumeButton.SetAnimation(UIButton.HoverAnimTypes.SPRITE_SWAP,
                                         ResourceLoader.GetResource(SpriteID.SmallGreenButtonClicked));
            OnOffCostume();
            m_costumeButton.HoverOverDeleg = OnOverCostume;
            m_costumeButton.HoverOffDeleg = OnOffCostume;
            
            // See if there's an ad button
            if (m_resultsObj.transform.FindChild(AD_BUTTON) != null)
            {
                // Optional buttons are wired only when the chosen prefab contains that child, so a
                // layout without the child gets no handler.
                UIButton adButton = UILib.AddExternalLinkButton(m_resultsObj.transform.FindChild(AD_BUTTON),
                    OnPressAds);
                adButton.SetAnimation(UIButton.HoverAnimTypes.SPRITE_SWAP,
                                  ResourceLoader.GetResource(SpriteID.AdsClicked));
                adButton.HoverOverDeleg = OnOverAds;
                adButton.HoverOffDeleg = OnOffAds;
            }
            
            // See if there's an FB button
            if (m_resultsObj.transform.FindChild(FB_BUTTON) != null)
            {
                // Pressing this counts the attempt and then either posts or starts a Facebook
                // login; see OnPressFB.
                var fbButton = UILib.AddExternalLinkButton(m_resultsObj.transform.FindChild(FB_BUTTON),
                    OnPressFB);
                fbButton.SetAnimation(UIButton.HoverAnimTypes.SPRITE_SWAP,
                                  ResourceLoader.GetResource(SpriteID.fbPressed));
            }
            
            // See if there's an achievement button
            if (m_resultsObj.transform.FindChild(ACHIEVE_BUTTON) != null)
            {
                var achieveButton = UILib.AddExternalLinkButton(m_resultsObj.transform.FindChild(ACHIEVE_BUTTON),
                    OnPressAchievement);
                achieveButton.SetAnimation(UIButton.HoverAnimTypes.SPRITE_SWAP,
                                  ResourceLoader.GetResource(SpriteID.achievePressed));
            }

            // See if there's a leaderboard button
            if (m_resultsObj.transform.FindChild(LEADER_BUTTON) != null)
            {
                var leaderButton = UILib.AddExternalLinkButton(m_resultsObj.transform.FindChild(LEADER_BUTTON),
                    OnPressLeaderboards);
                leaderButton.SetAnimation(UIButton.HoverAnimTypes.SPRITE_SWAP,
                                  ResourceLoader.GetResource(SpriteID.leaderPressed));
            }
            
            // Build settings button
            m_settingsButton = UILib.AddDefaultButton(m_resultsObj.transform.FindChild(SETTINGS_BUTTON), 
                OnPressSettings);
            // Place the button
            Vector3 pos = UICamera.Instance.camera.ViewportToWorldPoint(new Vector3(1f, 1f, 1f));
            // ViewportToWorldPoint(1,1,1) is the top-right corner of the UI camera at depth 1.
            // Subtracting 1.2 times the sprite's half-size pulls the button inward with a 20%
            // margin. With extents of 0.5, the centre moves 0.6 left and 0.6 down, which leaves a
            // gap of 0.1 between the button's edge and the corner.
            pos.x -= m_settingsButton.transform.renderer.bounds.extents.x * 1.2f;
            pos.y -= m_settingsButton.transform.renderer.bounds.extents.y * 1.2f;
            // The depth is overwritten after the corner math, which used depth 1 only to get x and
            // y.
            pos.z = 1f;
            m_settingsButton.transform.position = pos;
            m_settingsButton.SetAnimation(UIButton.HoverAnimTypes.SPRITE_SWAP,
                                          ResourceLoader.GetResource(SpriteID.smallOptionsButtonDown));

            // Build back button
            m_backButton = UILib.AddDefaultButton(m_resultsObj.transform.FindChild(BACK_BUTTON), 
                OnPressBack);
            m_backButton.SetAnimation(UIButton.HoverAnimTypes.SPRITE_SWAP,
                                      ResourceLoader.GetResource(SpriteID.ShopBackButton));
            // Place the button
            pos = UICamera.Instance.camera.ViewportToWorldPoint(new Vector3(0f, 1f, 1f));
            // Mirrors the settings button at the top-left corner (viewport 0,1), moving right
            // instead of left, and is placed at depth -2 instead of 1.
            pos.x += m_backButton.transform.renderer.bounds.extents.x * 1.2f;
            pos.y -= m_backButton.transform.renderer.bounds.extents.y * 1.2f;
            pos.z = -2f;
            m_backButton.transform.position = pos;

            // Tweak the coin display
            var camera = GameObject.Find("UICamera").camera;
            // First move: the coins group keeps its x and z, but its y is set to the top edge of
            // the UI camera's view.
            m_resultsObj.transform.FindChild(COINS_GROUP).transform.position = new Vector3(
                m_resultsObj.transform.FindChild(COINS_GROUP).transform.position.x,
                camera.ViewportToWorldPoint(new Vector3(0, 1, 1)).y,
                m_resultsObj.transform.FindChild(COINS_GROUP).transform.position.z);
            // Second move: z is set to 0.1 less than the prefab's 'Cover' child. This lookup needs
            // each results prefab that reaches here to contain a child named 'Cover'.
            m_resultsObj.transform.FindChild(COINS_GROUP).position = new Vector3(
                m_resultsObj.transform.FindChild(COINS_GROUP).position.x,
                m_resultsObj.transform.FindChild(COINS_GROUP).position.y,
                m_resultsObj.transform.FindChild("Cover").position.z - 0.1f);
            // Shows the current gold total; UpdateCoins refreshes the same text later.
            var text = m_resultsObj.transform.FindChild(COINS_DISP).GetComponent<TextMesh>();
            text.text = GameManager.Instance.Gold.ToString();
        }
    }

    /// <summary>
    /// Runs each frame and also once at the end of each _Create method. Escape opens the quit scene
    /// as a child of the current scene. While an ad confirmation panel is showing, the first
    /// touch's began phase dismisses it.
    /// </summary>
    protected override void _Update(float dt)
    {
        // Check for quitting
        if (Input.GetKeyDown(KeyCode.Escape))
            SceneManager.Instance.SetCurrentSceneChild<QuitScene>();
        
        // Check for touch
        if (GameManager.Instance.CurrentState == GameManager.State.AD_CONFIRMATION || 
            GameManager.Instance.CurrentState == GameManager.State.AD_CONFIRMATION_FAILED)
        {
            // Only touch index 0 is read, so additional fingers are ignored.
            if (TapHandler.TouchCount > 0)
            {
                m_touch = TapHandler.GetTouch(0);

                // Acting only on Began ignores the rest of a held touch.
                if (m_touch.phase == TouchPhase.Began)
                {
                    // AdResult sets the state back to RESULTS, so later frames stop checking for
                    // the dismiss tap.
                    Instance.AdResult();
                }
            }
        }
    }
    #endregion

    #region Private functions
    // Language-specific placeholders for the UI
    private void _CreateNoAdsResults(LanguageManager.LanguageID language)
    {
        // Picks the no-ads prefab for the language. Both Chinese variants share one prefab, and
        // any language without its own case uses the 'Other' prefab.
        switch (language)
        {
            case LanguageManager.LanguageID.Eng:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.ResultsNoAds);
                break;
            case LanguageManager.LanguageID.SChi:
            case LanguageManager.LanguageID.TChi:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.ChineseResultsNoAds);
                break;
            case LanguageManager.LanguageID.Jpn:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.JapaneseResultsNoAds);
                break;
            case LanguageManager.LanguageID.Kor:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.KoreanResultsNoAds);
                break;
            case LanguageManager.LanguageID.Rus:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.RussianResultsNoAds);
                break;
            case LanguageManager.LanguageID.Tha:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.ThaiResultsNoAds);
                break;
            default:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.OtherResultsNoAds);
                break;
        }

        // The score number and stored high score are filled in for all languages. The high-score
        // label is TopScoreText followed by ': ' and the value, so a HighScore of 42 shows as that
        // label plus ': 42'.
        m_scoreText = m_resultsObj.transform.FindChild(SCORE_DISP).GetComponent<TextMesh>();
        m_scoreText.text = GameManager.Instance.BounceCount.ToString();
        
        m_highScoreText = m_resultsObj.transform.FindChild(HIGHSCORE_DISP).GetComponent<TextMesh>();
        m_highScoreText.text = TextParam.TopScoreText(m_currentLanguage) + ": " + 
                               GameManager.Instance.HighScore.ToString();

        // Language index 0 keeps the text built into its prefab; other indices overwrite the
        // labels from TextParam. The replay labels are optional and are set only when present.
        if (DataManager.Instance.GetLanguageIndex() != 0)
        {
            // Add language-specific info
            var scoreText = m_resultsObj.transform.FindChild(SCORE_TEXT).GetComponent<TextMesh>();
            scoreText.text = TextParam.ScoreText(language);

            if (m_resultsObj.transform.FindChild(PLAY_OVER) != null)
            {
                var playOverText = m_resultsObj.transform.FindChild(PLAY_OVER).GetComponent<TextMesh>();
                playOverText.text = TextParam.ReplayText(language);
            }

            if (m_resultsObj.transform.FindChild(PLAY_UNDER) != null)
            {
                var playUnderText = m_resultsObj.transform.FindChild(PLAY_UNDER).GetComponent<TextMesh>();
                playUnderText.text = TextParam.ReplayText(language);
            }
        }

        // Runs the per-frame checks once immediately after building the layout.
        _Update(Time.deltaTime);
    }

    /// <summary>
    /// Same as _CreateNoAdsResults but with the with-ads prefabs, plus the two optional labels for
    /// the rewarded-video offer.
    /// </summary>
    private void _CreateWithAdsResults(LanguageManager.LanguageID language)
    {
        switch (language)
        {
            case LanguageManager.LanguageID.Eng:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.ResultsWithAds);
                break;
            case LanguageManager.LanguageID.SChi:
            case LanguageManager.LanguageID.TChi:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.ChineseResultsWithAds);
                break;
            case LanguageManager.LanguageID.Jpn:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.JapaneseResultsWithAds);
                break;
            case LanguageManager.LanguageID.Kor:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.KoreanResultsWithAds);
                break;
            case LanguageManager.LanguageID.Rus:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.RussianResultsWithAds);
                break;
            case LanguageManager.LanguageID.Tha:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.ThaiResultsWithAds);
                break;
            default:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.OtherResultsWithAds);
                break;
        }

        m_scoreText = m_resultsObj.transform.FindChild(SCORE_DISP).GetComponent<TextMesh>();
        m_scoreText.text = GameManager.Instance.BounceCount.ToString();

        m_highScoreText = m_resultsObj.transform.FindChild(HIGHSCORE_DISP).GetComponent<TextMesh>();
        m_highScoreText.text = TextParam.TopScoreText(m_currentLanguage) + ": " +
                               GameManager.Instance.HighScore.ToString();
        if (DataManager.Instance.GetLanguageIndex() != 0)
        {
            // Add language-specific info
            var scoreText = m_resultsObj.transform.FindChild(SCORE_TEXT).GetComponent<TextMesh>();
            scoreText.text = TextParam.ScoreText(language);
            
            if (m_resultsObj.transform.FindChild(PLAY_OVER) != null)
            {
                var playOverText = m_resultsObj.transform.FindChild(PLAY_OVER).GetComponent<TextMesh>();
                playOverText.text = TextParam.ReplayText(language);
            }
            
            if (m_resultsObj.transform.FindChild(PLAY_UNDER) != null)
            {
                var playUnderText = m_resultsObj.transform.FindChild(PLAY_UNDER).GetComponent<TextMesh>();
                playUnderText.text = TextParam.ReplayText(language);
            }

            // Both ad-offer labels are optional children and are filled only for a non-zero
            // language index.
            if (m_resultsObj.transform.FindChild(WATCH_VIDEO) != null)
            {
                var watchVideoText = m_resultsObj.transform.FindChild(WATCH_VIDEO).GetComponent<TextMesh>();
                watchVideoText.text = TextParam.WatchVideoCoinsText(language);
            }

            if (m_resultsObj.transform.FindChild(COINS_TEXT) != null)
            {
                var coinText = m_resultsObj.transform.FindChild(COINS_TEXT).GetComponent<TextMesh>();
                coinText.text = TextParam.FreeCoinsText(language);
            }
        }

        _Update(Time.deltaTime);
    }

    /// <summary>
    /// Record layout without an ad offer. The high-score slot shows the new-top-score message
    /// rather than a number.
    /// </summary>
    private void _CreateNoAdsHighscore(LanguageManager.LanguageID language)
    {
        switch (language)
        {
            case LanguageManager.LanguageID.Eng:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.ResultsHighScore);
                break;
            case LanguageManager.LanguageID.SChi:
            case LanguageManager.LanguageID.TChi:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.ChineseResultsHighScore);
                break;
            case LanguageManager.LanguageID.Jpn:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.JapaneseResultsHighScore);
                break;
            case LanguageManager.LanguageID.Kor:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.KoreanResultsHighScore);
                break;
            case LanguageManager.LanguageID.Rus:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.RussianResultsHighScore);
                break;
            case LanguageManager.LanguageID.Tha:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.ThaiResultsHighScore);
                break;
            default:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.OtherResultsHighScore);
                break;
        }

        m_scoreText = m_resultsObj.transform.FindChild(SCORE_DISP).GetComponent<TextMesh>();
        m_scoreText.text = GameManager.Instance.BounceCount.ToString();

        m_highScoreText = m_resultsObj.transform.FindChild(HIGHSCORE_DISP).GetComponent<TextMesh>();
        // GameManager.HighScore is not shown here, because the score line already holds the new
        // record.
        m_highScoreText.text = TextParam.NewTopScoreText(language);
        if (DataManager.Instance.GetLanguageIndex() != 0)
        {
            // Add language-specific info
            var scoreText = m_resultsObj.transform.FindChild(SCORE_TEXT).GetComponent<TextMesh>();
            scoreText.text = TextParam.ScoreText(language);

            if (m_resultsObj.transform.FindChild(PLAY_OVER) != null)
            {
                var playOverText = m_resultsObj.transform.FindChild(PLAY_OVER).GetComponent<TextMesh>();
                playOverText.text = TextParam.ReplayText(language);
            }

            if (m_resultsObj.transform.FindChild(PLAY_UNDER) != null)
            {
                var playUnderText = m_resultsObj.transform.FindChild(PLAY_UNDER).GetComponent<TextMesh>();
                playUnderText.text = TextParam.ReplayText(language);
            }
        }

        _Update(Time.deltaTime);
    }

    /// <summary>
    /// Record layout with the ad offer. It combines the high-score label rule of
    /// _CreateNoAdsHighscore with the ad labels of _CreateWithAdsResults.
    /// </summary>
    private void _CreateWithAdsHighscore(LanguageManager.LanguageID language)
    {
        switch (language)
        {
            case LanguageManager.LanguageID.Eng:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.ResultsHighScoreAds);
                break;
            case LanguageManager.LanguageID.SChi:
            case LanguageManager.LanguageID.TChi:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.ChineseResultsHighScoreAds);
                break;
            case LanguageManager.LanguageID.Jpn:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.JapaneseResultsHighScoreAds);
                break;
            case LanguageManager.LanguageID.Kor:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.KoreanResultsHighScoreAds);
                break;
            case LanguageManager.LanguageID.Rus:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.RussianResultsHighScoreAds);
                break;
            case LanguageManager.LanguageID.Tha:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.ThaiResultsHighScoreAds);
                break;
            default:
                m_resultsObj = ResourceLoader.GetResource(PrefabID.OtherResultsHighScoreAds);
                break;
        }

        m_scoreText = m_resultsObj.transform.FindChild(SCORE_DISP).GetComponent<TextMesh>();
        m_scoreText.text = GameManager.Instance.BounceCount.ToString();

        m_highScoreText = m_resultsObj.transform.FindChild(HIGHSCORE_DISP).GetComponent<TextMesh>();
        m_highScoreText.text = TextParam.NewTopScoreText(language);
        if (DataManager.Instance.GetLanguageIndex() != 0)
        {
            // Add language-specific info
            var scoreText = m_resultsObj.transform.FindChild(SCORE_TEXT).GetComponent<TextMesh>();
            scoreText.text = TextParam.ScoreText(language);

            if (m_resultsObj.transform.FindChild(PLAY_OVER) != null)
            {
                var playOverText = m_resultsObj.transform.FindChild(PLAY_OVER).GetComponent<TextMesh>();
                playOverText.text = TextParam.ReplayText(language);
            }

            if (m_resultsObj.transform.FindChild(PLAY_UNDER) != null)
            {
                var playUnderText = m_resultsObj.transform.FindChild(PLAY_UNDER).GetComponent<TextMesh>();
                playUnderText.text = TextParam.ReplayText(language);
            }

            if (m_resultsObj.transform.FindChild(WATCH_VIDEO) != null)
            {
                var watchVideoText = m_resultsObj.transform.FindChild(WATCH_VIDEO).GetComponent<TextMesh>();
                watchVideoText.text = TextParam.WatchVideoCoinsText(language);
            }

            if (m_resultsObj.transform.FindChild(COINS_TEXT) != null)
            {
                var coinText = m_resultsObj.transform.FindChild(COINS_TEXT).GetComponent<TextMesh>();
                coinText.text = TextParam.FreeCoinsText(language);
            }

            // 'frame/text' is the same child as SCORE_TEXT. This replaces the ScoreText just
            // written with TopScoreText, and leaves m_scoreText pointing at that label instead of
            // the score number.
            m_scoreText = m_resultsObj.transform.FindChild("frame/text").GetComponent<TextMesh>();
            m_scoreText.text = TextParam.TopScoreText(m_currentLanguage);
        }

        _Update(Time.deltaTime);
    }
    #endregion

    #region Event handling
    /// <summary>
    /// Public so that other code can refresh the coin display. It does nothing while m_resultsObj
    /// is null, for example after OnPressAds has destroyed it and before AdResult rebuilds it.
    /// </summary>
    public void UpdateCoins()
    {
        if (m_resultsObj != null && m_resultsObj.transform.FindChild(COINS_DISP) != null) {
            m_resultsObj.transform.FindChild(COINS_DISP).GetComponent<TextMesh>().text =
                GameManager.Instance.Gold.ToString ();
        }
    }

    /// <summary>
    /// Leaves the results scene and asks GameManager to reset for a new round.
    /// </summary>
    private void OnPressPlay()
    {
        SceneManager.Instance.ExitCurrentScene();
        GameManager.Instance.TriggerReset();
    }

    /// <summary>
    /// An ad start is counted even if no video turns out to be available. The results object is
    /// destroyed first, so AdResult must rebuild the layout from scratch once the panel is
    /// dismissed.
    /// </summary>
    private void OnPressAds()
    {
        // Clean up results scene
        Destroy(m_resultsObj);
        m_resultsObj = null;
        
        // Save stats
        m_rewardAdStarted++;
        // Incremented, then logged and saved: with 3 earlier starts, the log and the saved value
        // are both 4.
        AnalyticsUtil.LogRewardVideoAdStarted(DataManager.Instance.GetHighScore(),
                                              m_rewardAdStarted);
        DataManager.Instance.SaveRewardAdStarted(m_rewardAdStarted);
        DataManager.Instance.SaveToDevice();
        
        // Play ad
        if (AdManager.Instance.IsAdAvailable(AdType.Rewarded_Video))
        {
            // The cover is scaled like the results object and stays until one of the three outcome
            // callbacks destroys it.
            m_cover = ResourceLoader.GetResource(PrefabID.Cover);
            m_cover.transform.localScale = new Vector3(
                m_cover.transform.localScale.x * m_defaultScale.x,
                m_cover.transform.localScale.y * m_defaultScale.y,
                m_cover.transform.localScale.z * m_defaultScale.z);
            // The first three callbacks handle a rewarded finish, a skip and a load failure; the
            // last two pause and resume sound around the video.
            AdManager.Instance.ShowRewardedVideoAd(_GiveRewardForAd,
                                                   _SkippedAd,
                                                   _FailedToLoadAd,
                                                   _OnShowAd,
                                                   _OnHideAd);
        }
        else
        {
            // With no video ready, this goes straight to the failure panel. That panel also sets
            // the confirmation state, so a tap returns to the results.
            _FailedToLoadAd();
        }
    }

    /// <summary>
    /// Needs both SocialManager and DataManager; if either is missing, nothing is counted or shown.
    /// </summary>
    private void OnPressAchievement()
    {
        // Log the attempt
        if (SocialManager.Instance == null || DataManager.Instance == null)
        {
            return;
        }

        // The stored count is incremented before logging, so the log sees the new value: with 2
        // earlier opens, it logs 3.
        DataManager.Instance.SaveAchievementTimes(DataManager.Instance.GetAchievementTimes() + 1);
        AnalyticsUtil.LogAchievementsOpened(DataManager.Instance.GetHighScore(),
                                            DataManager.Instance.GetAchievementTimes());
        DataManager.Instance.SaveToDevice();
        
        // Open the screen
        SocialManager.Instance.ShowAchievements();
    }

    /// <summary>
    /// Same pattern as OnPressAchievement, applied to the leaderboard screen.
    /// </summary>
    private void OnPressLeaderboards()
    {
        // Log the attempt
        if (SocialManager.Instance == null || DataManager.Instance == null)
        {
            return;
        }

        DataManager.Instance.SaveLeaderboardTimes(DataManager.Instance.GetLeaderboardTimes() + 1);
        AnalyticsUtil.LogLeaderboardOpened(DataManager.Instance.GetHighScore(), 
                                           DataManager.Instance.GetLeaderboardTimes());
        DataManager.Instance.SaveToDevice();
        
        // Open the screen
        SocialManager.Instance.ShowLeaderboards();
    }
    
    /// <summary>
    /// Marks each restored ID as unlocked, then saves and flushes the whole array. An empty list
    /// still saves the unchanged array.
    /// </summary>
    private void _OnSuccessRestore(List<int> restoredIDs)
    {
        // Update unlock data based on restore
        for (int i = 0; i < restoredIDs.Count; i++)
        {
            // Each ID is used directly as an index into GameParam.unlockedCharacters, so it must
            // be within that array's bounds.
            GameParam.unlockedCharacters[restoredIDs[i]] = true;
        }
        
        DataManager.Instance.SaveUnlockedChars(GameParam.unlockedCharacters);
        DataManager.Instance.SaveToDevice();
    }

    /// <summary>
    /// Needs DataManager. The share attempt is counted and flushed before any Facebook check, so it
    /// is counted even when FacebookManager is missing or a login is needed first.
    /// </summary>
    private void OnPressFB()
    {
        if (DataManager.Instance == null)
        {
            return;
        }

        DataManager.Instance.SaveFBStarted(DataManager.Instance.GetFBStarted() + 1);
        AnalyticsUtil.LogFacebookShareStart(DataManager.Instance.GetHighScore(),
                                            DataManager.Instance.GetFBStarted());
        DataManager.Instance.SaveToDevice();

        if (FacebookManager.Instance != null)
        {
            // When logged in, the post is made immediately. When not logged in, a login is
            // requested, and the post is made from _OnFBDelegate once the login callback reports
            // success.
            if (FB.IsLoggedIn)
            {
                // Make post
                bool isNewHighScore = (m_resultsType == Type.HighScoreAds || m_resultsType == Type.HighScore);
                // Whether this was a record comes from the layout chosen in _Initialize, not from
                // a fresh score comparison. AdResult does not change m_resultsType, so this still
                // holds after an ad.
                FBPost post = FBData.CreatePost(GameManager.Instance.BounceCount,
                                                m_currentCharacterIndex,
                                                (LanguageManager.LanguageID)DataManager.Instance.GetLanguageIndex(),
                                                isNewHighScore);
                FacebookManager.Instance.CallFBPublishPost(post);
            }
            else
            {
                // The second argument is passed as false; the permission list is a single
                // comma-separated string.
                FacebookManager.Instance.CallFBLogin("publish_actions, user_friends, email, public_profile", false);
            }
        }
    }

    /// <summary>
    /// Unlike the achievement and leaderboard handlers, the shop count is logged before it is
    /// incremented: with 2 earlier opens, the log shows 2 and 3 is saved. The results scene is then
    /// exited and the shop scene is set as a child, with ShopManager.Instance passed in.
    /// </summary>
    private void OnPressCharacterScreen()
    {
        if (DataManager.Instance == null)
        {
            return;
        }
        
        AnalyticsUtil.LogCharacterShopOpened(DataManager.Instance.GetHighScore(), 
                                             DataManager.Instance.GetShopTimes());
        DataManager.Instance.SaveShopTimes(DataManager.Instance.GetShopTimes() + 1);
        DataManager.Instance.SaveToDevice();

        SceneManager.Instance.ExitCurrentScene();
        SceneManager.Instance.SetCurrentSceneChild<ShopScene>(ShopManager.Instance);
    }

    /// <summary>
    /// Opens options as a child scene without calling ExitCurrentScene first, unlike the play, shop
    /// and back handlers.
    /// </summary>
    private void OnPressSettings()
    {
        SceneManager.Instance.SetCurrentSceneChild<OptionsScene>();
    }

    /// <summary>
    /// Exits results and replaces the current scene with a new GameScene.
    /// </summary>
    private void OnPressBack()
    {
        SceneManager.Instance.ExitCurrentScene();
        SceneManager.Instance.ReplaceCurrentScene<GameScene>();
    }

    /// <summary>
    /// Registered with FacebookManager in _Initialize. It reacts only to SUCCESS states of
    /// PUBLISH_POST and LOGIN; other types, other states and the message are ignored.
    /// </summary>
    private void _OnFBDelegate(FBCallbackType type, FBCallbackState state, string message)
    {
        switch (type)
        {
            // A successful post unlocks the Social_Golfer achievement when a SocialManager exists.
            case FBCallbackType.PUBLISH_POST:
            {
                switch (state)
                {
                    case FBCallbackState.SUCCESS:
                    {
                        if (SocialManager.Instance != null)
                        {
                            SocialManager.Instance.ReportAchievement(
                                SocialData.Achievement.Social_Golfer);
                        }
                        break;
                    }
                }
                break;
            }
            case FBCallbackType.LOGIN:
            {
                switch (state)
                {
                    // Completes the share that OnPressFB began when the player was not logged in,
                    // building the same post from the same fields.
                    case FBCallbackState.SUCCESS:
                    {
                        if (FacebookManager.Instance != null)
                        {
                            // Make post
                            bool isNewHighScore = (m_resultsType == Type.HighScoreAds || m_resultsType == Type.HighScore);
                            FBPost post = FBData.CreatePost(GameManager.Instance.BounceCount,
                                                            m_currentCharacterIndex,
                                                            (LanguageManager.LanguageID)DataManager.Instance.GetLanguageIndex(),
                                                            isNewHighScore);
                            FacebookManager.Instance.CallFBPublishPost(post);
                        }
                        break;
                    }
                }
                break;
            }
        }
    }

    /// <summary>
    /// Handles a finished rewarded video. It removes the cover and sets AD_CONFIRMATION so that
    /// _Update waits for a tap. It then shows the language-specific reward panel, adds gold, saves
    /// the coins and statistics, and requests the next video.
    /// </summary>
    private void _GiveRewardForAd()
    {
        // Clean up cover up
        if (m_cover != null)
        {
            Destroy(m_cover);
            m_cover = null;
        }
        
        // Pause the game
        GameManager.Instance.CurrentState = GameManager.State.AD_CONFIRMATION;
        
        // Show confirmation
        switch (m_currentLanguage)
        {
            case LanguageManager.LanguageID.Eng:
                m_confirmationObj = ResourceLoader.GetResource(PrefabID.ConfirmCoins);
                break;
            case LanguageManager.LanguageID.SChi:
            case LanguageManager.LanguageID.TChi:
                m_confirmationObj = ResourceLoader.GetResource(PrefabID.ChineseConfirmCoins);
                break;
            case LanguageManager.LanguageID.Jpn:
                m_confirmationObj = ResourceLoader.GetResource(PrefabID.JapaneseConfirmCoins);
                break;
            case LanguageManager.LanguageID.Kor:
                m_confirmationObj = ResourceLoader.GetResource(PrefabID.KoreanConfirmCoins);
                break;
            case LanguageManager.LanguageID.Rus:
                m_confirmationObj = ResourceLoader.GetResource(PrefabID.RussianConfirmCoins);
                break;
            case LanguageManager.LanguageID.Tha:
                m_confirmationObj = ResourceLoader.GetResource(PrefabID.ThaiConfirmCoins);
                break;
            default:
                m_confirmationObj = ResourceLoader.GetResource(PrefabID.OtherConfirmCoins);
                break;
        }

        // Only x and y of the panel are aspect-scaled; z keeps the prefab's value.
        m_confirmationObj.transform.localScale = new Vector3(
            m_confirmationObj.transform.localScale.x * m_defaultScale.x,
            m_confirmationObj.transform.localScale.y * m_defaultScale.y,
            m_confirmationObj.transform.localScale.z);
        
        // Give reward and update displays
        int reward = 5 * Random.Range(3, 8);
        // Random.Range(3, 8) on integers returns 3 to 7, so the reward is 15, 20, 25, 30 or 35
        // gold; a roll of 4 gives 20.
        GameManager.Instance.Gold += reward;
        m_confirmationObj.transform.FindChild("gold").GetComponent<TextMesh>().text = reward.ToString();
        m_confirmationObj.transform.FindChild("yougot").GetComponent<TextMesh>().text = 
            TextParam.YouGotText(m_currentLanguage);
        m_confirmationObj.transform.FindChild("continue").GetComponent<TextMesh>().text =
            TextParam.TapToContinueText(m_currentLanguage);
        // SaveCoins stores the new total, and the write to the device happens together with the
        // statistics below.
        DataManager.Instance.SaveCoins(GameManager.Instance.Gold);
        
        // Save stats
        m_rewardAdFinished++;
        AnalyticsUtil.LogRewardVideoAdComplete(DataManager.Instance.GetHighScore(),
                                               m_rewardAdFinished);
        // Completions are counted only here, on a rewarded finish, whereas starts are counted on
        // each press of the ad button.
        DataManager.Instance.SaveRewardAdFinished(m_rewardAdFinished);
        DataManager.Instance.SaveToDevice();
        
        // Precache another ad
        AdManager.Instance.PrecacheAd(AdType.Rewarded_Video, null, null);
    }

    /// <summary>
    /// Handles a skipped video with the same cleanup and failure panel as a load failure, but with
    /// the skipped text and no reward. State AD_CONFIRMATION_FAILED still lets a tap return to the
    /// results.
    /// </summary>
    private void _SkippedAd()
    {
        // Clean up cover up
        if (m_cover != null)
        {
            Destroy(m_cover);
            m_cover = null;
        }
        
        // Pause the game
        GameManager.Instance.CurrentState = GameManager.State.AD_CONFIRMATION_FAILED;
        
        // Show confirmation
        switch (m_currentLanguage)
        {
            case LanguageManager.LanguageID.Eng:
                m_confirmationObj = ResourceLoader.GetResource(PrefabID.FailConfirm);
                break;
            case LanguageManager.LanguageID.SChi:
            case LanguageManager.LanguageID.TChi:
                m_confirmationObj = ResourceLoader.GetResource(PrefabID.ChineseFailConfirm);
                break;
            case LanguageManager.LanguageID.Jpn:
                m_confirmationObj = ResourceLoader.GetResource(PrefabID.JapaneseFailConfirm);
                break;
            case LanguageManager.LanguageID.Kor:
                m_confirmationObj = ResourceLoader.GetResource(PrefabID.KoreanFailConfirm);
                break;
            case LanguageManager.LanguageID.Rus:
                m_confirmationObj = ResourceLoader.GetResource(PrefabID.RussianFailConfirm);
                break;
            case LanguageManager.LanguageID.Tha:
                m_confirmationObj = ResourceLoader.GetResource(PrefabID.ThaiFailConfirm);
                break;
            default:
                m_confirmationObj = ResourceLoader.GetResource(PrefabID.OtherFailConfirm);
                break;
        }

        m_confirmationObj.transform.localScale = new Vector3(
            m_confirmationObj.transform.localScale.x * m_defaultScale.x,
            m_confirmationObj.transform.localScale.y * m_defaultScale.y,
            m_confirmationObj.transform.localScale.z);
        
        // Update displays
        m_confirmationObj.transform.FindChild("text").GetComponent<TextMesh>().text = 
            TextParam.SkippedText(m_currentLanguage);
        m_confirmationObj.transform.FindChild("continue").GetComponent<TextMesh>().text =
            TextParam.TapToContinueText(m_currentLanguage);
        
        // Precache another ad
        AdManager.Instance.PrecacheAd(AdType.Rewarded_Video, null, null);
    }

    /// <summary>
    /// Handles a load failure, reached from the ad callback or directly from OnPressAds. It shows
    /// the failure panel with the failed-to-load text and requests another video.
    /// </summary>
    private void _FailedToLoadAd()
    {
        // Clean up cover up
        if (m_cover != null)
        {
            Destroy(m_cover);
            m_cover = null;
        }
        
        // Pause the game
        GameManager.Instance.CurrentState = GameManager.State.AD_CONFIRMATION_FAILED;
        
        // Show confirmation
        switch (m_currentLanguage)
        {
            case LanguageManager.LanguageID.Eng:
                m_confirmationObj = ResourceLoader.GetResource(PrefabID.FailConfirm);
                break;
            case LanguageManager.LanguageID.SChi:
            case LanguageManager.LanguageID.TChi:
                m_confirmationObj = ResourceLoader.GetResource(PrefabID.ChineseFailConfirm);
                break;
            case LanguageManager.LanguageID.Jpn:
                m_confirmationObj = ResourceLoader.GetResource(PrefabID.JapaneseFailConfirm);
                break;
            case LanguageManager.LanguageID.Kor:
                m_confirmationObj = ResourceLoader.GetResource(PrefabID.KoreanFailConfirm);
                break;
            case LanguageManager.LanguageID.Rus:
                m_confirmationObj = ResourceLoader.GetResource(PrefabID.RussianFailConfirm);
                break;
            case LanguageManager.LanguageID.Tha:
                m_confirmationObj = ResourceLoader.GetResource(PrefabID.ThaiFailConfirm);
                break;
            default:
                m_confirmationObj = ResourceLoader.GetResource(PrefabID.OtherFailConfirm);
                break;
        }

        m_confirmationObj.transform.localScale = new Vector3(
            m_confirmationObj.transform.localScale.x * m_defaultScale.x,
            m_confirmationObj.transform.localScale.y * m_defaultScale.y,
            m_confirmationObj.transform.localScale.z);
        
        // Update displays
        m_confirmationObj.transform.FindChild("text").GetComponent<TextMesh>().text = 
            TextParam.FailedToLoadText(m_currentLanguage);
        m_confirmationObj.transform.FindChild("continue").GetComponent<TextMesh>().text =
            TextParam.TapToContinueText(m_currentLanguage);
        
        // Precache another ad
        AdManager.Instance.PrecacheAd(AdType.Rewarded_Video, null, null);
    }

    /// <summary>
    /// Public so that _Update can call it through Instance when the player taps. It does nothing
    /// unless a confirmation panel exists, so a second call is a no-op.
    /// </summary>
    public void AdResult()
    {
        if (m_confirmationObj != null)
        {
            Destroy(m_confirmationObj);
            // Cleared before the rebuild, so a tap arriving after this point finds no panel and
            // returns early.
            m_confirmationObj = null;
            
            // Back to the results
            GameManager.Instance.CurrentState = GameManager.State.RESULTS;
            
            // The no-ads layout is rebuilt whatever m_resultsType holds, so the ad offer is not
            // shown again on this screen.
            _CreateNoAdsResults(m_currentLanguage);

            // This wiring repeats the block in _Initialize step for step, including the aspect
            // tweak, the buttons and the coin move; a change to one needs the same change in the
            // other.
            if (m_resultsObj != null)
            {
                // Tweak
                m_resultsObj.transform.localScale = new Vector3(
                    m_resultsObj.transform.localScale.x * m_defaultScale.x,
                    m_resultsObj.transform.localScale.y * m_defaultScale.y,
                    m_resultsObj.transform.localScale.z * m_defaultScale.z);

                // Create buttons
                m_playButton = UILib.AddDefaultButton(m_resultsObj.transform.FindChild(PLAY_BUTTON), 
                    OnPressPlay);
                // Same language rule as in _Initialize: index 0 gets the older pressed sprite for
                // the play button.
                if (DataManager.Instance.GetLanguageIndex() != 0)
                    m_playButton.SetAnimation(UIButton.HoverAnimTypes.SPRITE_SWAP,
                                              ResourceLoader.GetResource(SpriteID.PlayButton));
                else
                    m_playButton.SetAnimation(UIButton.HoverAnimTypes.SPRITE_SWAP,
                                              ResourceLoader.GetResource(SpriteID.PlayButtonOld));
                m_playButton.HoverOverDeleg = OnOverPlay;
                m_playButton.HoverOffDeleg = OnOffPlay;
                
                m_costumeButton = UILib.AddDefaultButton(m_resultsObj.transform.FindChild(CHARACTER_BUTTON), 
                    OnPressCharacterScreen);
                m_costumeButton.SetAnimation(UIButton.HoverAnimTypes.SPRITE_SWAP,
                                             ResourceLoader.GetResource(SpriteID.SmallGreenButtonClicked));
                OnOffCostume();
                m_costumeButton.HoverOverDeleg = OnOverCostume;
                m_costumeButton.HoverOffDeleg = OnOffCostume;
                
                // See if there's an ad button
                if (m_resultsObj.transform.FindChild(AD_BUTTON) != null)
                {
                    UIButton adButton = UILib.AddExternalLinkButton(m_resultsObj.transform.FindChild(AD_BUTTON),
                        OnPressAds);
                    adButton.SetAnimation(UIButton.HoverAnimTypes.SPRITE_SWAP,
                                      ResourceLoader.GetResource(SpriteID.AdsClicked));
                    adButton.HoverOverDeleg = OnOverAds;
                    adButton.HoverOffDeleg = OnOffAds;
                }
                
                // See if there's an FB button
                if (m_resultsObj.transform.FindChild(FB_BUTTON) != null)
                {
                    var fbButton = UILib.AddExternalLinkButton(m_resultsObj.transform.FindChild(FB_BUTTON),
                        OnPressFB);
                    fbButton.SetAnimation(UIButton.HoverAnimTypes.SPRITE_SWAP,
                                      ResourceLoader.GetResource(SpriteID.fbPressed));
                }
                
                // See if there's an achievement button
                if (m_resultsObj.transform.FindChild(ACHIEVE_BUTTON) != null)
                {
                    var achieveButton = UILib.AddExternalLinkButton(m_resultsObj.transform.FindChild(ACHIEVE_BUTTON),
                        OnPressAchievement);
                    achieveButton.SetAnimation(UIButton.HoverAnimTypes.SPRITE_SWAP,
                                      ResourceLoader.GetResource(SpriteID.achievePressed));
                }

                // See if there's a leaderboard button
                if (m_resultsObj.transform.FindChild(LEADER_BUTTON) != null)
                {
                    var leaderButton = UILib.AddExternalLinkButton(m_resultsObj.transform.FindChild(LEADER_BUTTON),
                        OnPressLeaderboards);
                    leaderButton.SetAnimation(UIButton.HoverAnimTypes.SPRITE_SWAP,
                                      ResourceLoader.GetResource(SpriteID.leaderPressed));
                }
                
                // Build settings button
                m_settingsButton = UILib.AddDefaultButton(m_resultsObj.transform.FindChild(SETTINGS_BUTTON), 
                    OnPressSettings);
                // Place the button
                Vector3 pos = UICamera.Instance.camera.ViewportToWorldPoint(new Vector3(1f, 1f, 1f));
                pos.x -= m_settingsButton.transform.renderer.bounds.extents.x * 1.2f;
                pos.y -= m_settingsButton.transform.renderer.bounds.extents.y * 1.2f;
                pos.z = 1f;
                m_settingsButton.transform.position = pos;
                m_settingsButton.SetAnimation(UIButton.HoverAnimTypes.SPRITE_SWAP,
                                              ResourceLoader.GetResource(SpriteID.smallOptionsButtonDown));
                // Build back button
                m_backButton = UILib.AddDefaultButton(m_resultsObj.transform.FindChild(BACK_BUTTON), 
                    OnPressBack);
                m_backButton.SetAnimation(UIButton.HoverAnimTypes.SPRITE_SWAP,
                                          ResourceLoader.GetResource(SpriteID.ShopBackButton));
                // Place the button
                pos = UICamera.Instance.camera.ViewportToWorldPoint(new Vector3(0f, 1f, 1f));
                pos.x += m_backButton.transform.renderer.bounds.extents.x * 1.2f;
                pos.y -= m_backButton.transform.renderer.bounds.extents.y * 1.2f;
                pos.z = -2f;
                m_backButton.transform.position = pos;

                // Tweak the coin display
                var camera = GameObject.Find("UICamera").camera;
                m_resultsObj.transform.FindChild(COINS_GROUP).transform.position = new Vector3(
                    m_resultsObj.transform.FindChild(COINS_GROUP).transform.position.x,
                    camera.ViewportToWorldPoint(new Vector3(0, 1, 1)).y,
                    m_resultsObj.transform.FindChild(COINS_GROUP).transform.position.z);
                m_resultsObj.transform.FindChild(COINS_GROUP).position = new Vector3(
                    m_resultsObj.transform.FindChild(COINS_GROUP).position.x,
                    m_resultsObj.transform.FindChild(COINS_GROUP).position.y,
                    m_resultsObj.transform.FindChild("Cover").position.z - 0.1f);
                m_resultsObj.transform.FindChild(COINS_DISP).GetComponent<TextMesh>().text =
                    GameManager.Instance.Gold.ToString();
            }
        }
    }
    
    /// <summary>
    /// Sets the resting face of the character button. It reads the current character index (0 if
    /// DataManager is missing), sets the matching normal sprite and raises the face to y 0.04.
    /// </summary>
    private void OnOffCostume()
    {
        int index = 0;
        if (DataManager.Instance != null)
        {
            index = DataManager.Instance.GetCurrentCharIndex();
        }
        // Indices 0 to 19 each have a sprite. Any other index leaves the sprite unchanged, but the
        // face is still moved below.
        switch (index)
        {
            case 0:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.lionNormal);
                break;
            case 1:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.cubeyNormal);
                break;
            case 2:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.businessNormal);
                break;
            case 3:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.catNormal);
                break;
            case 4:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.tigerNormal);
                break;
            case 5:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.fairyNormalSmall);
                break;
            case 6:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.chickenNormal);
                break;
            case 7:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.horseNormal);
                break;
            case 8:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.robotNormal);
                break;
            case 9:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.superheroNormal);
                break;
            case 10:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.madNormal);
                break;
            case 11:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.bikerNormal);
                break;
            case 12:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.discoNormal);
                break;
            case 13:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.neanNormal);
                break;
            case 14:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.unicornNormal);
                break;
            case 15:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.samuraiNormal);
                break;
            case 16:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.goldNormal);
                break;
            case 17:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.wizardNormalSmall);
                break;
            case 18:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.alienNormal);
                break;
            case 19:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.clockNormal);
                break;
        }
        m_costumeButton.transform.FindChild("face").localPosition = new Vector3(0f, 0.04f, 0f);
    }
    
    /// <summary>
    /// Sets the pressed face using the same index mapping with the clicked sprites.
    /// </summary>
    private void OnOverCostume()
    {
        int index = 0;
        if (DataManager.Instance != null)
        {
            index = DataManager.Instance.GetCurrentCharIndex();
        }
        switch (index)
        {
            case 0:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.lionClicked);
                break;
            case 1:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.cubeyClicked);
                break;
            case 2:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.businessClicked);
                break;
            case 3:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.catClicked);
                break;
            case 4:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.tigerClicked);
                break;
            case 5:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.fairyClickedSmall);
                break;
            case 6:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.chickenClicked);
                break;
            case 7:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.horseClicked);
                break;
            case 8:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.robotClicked);
                break;
            case 9:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.superheroClicked);
                break;
            case 10:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.madClicked);
                break;
            case 11:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.bikerClicked);
                break;
            case 12:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.discoClicked);
                break;
            case 13:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.neanClicked);
                break;
            case 14:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.unicornClicked);
                break;
            case 15:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.samuraiClicked);
                break;
            case 16:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.goldClicked);
                break;
            case 17:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.wizardClickedSmall);
                break;
            case 18:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.alienClicked);
                break;
            case 19:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = 
                    ResourceLoader.GetResource(SpriteID.clockClicked);
                break;
        }
        // The face drops to y -0.06, which is 0.1 below its resting height of 0.04.
        m_costumeButton.transform.FindChild("face").localPosition = new Vector3(0f, -0.06f, 0f);
    }
    
    /// <summary>
    /// Acts only for a non-zero language index, where the labels are set from TextParam. Hovering
    /// moves 'text over' from y 0.15 to 0 and 'text under' from 0.1 to -0.05, a drop of 0.15 each,
    /// and swaps both colours; OnOffPlay restores them.
    /// </summary>
    private void OnOverPlay()
    {
        if (DataManager.Instance.GetLanguageIndex() != 0)
        {
            m_playButton.transform.FindChild("text over").GetComponent<TextMesh>().color = 
                new Color(
                    0.9098039f, 
                    0.14509805f,
                    0.11764706f,                
                    1f);
            m_playButton.transform.FindChild("text over").localPosition = new Vector3(
                0, 0, 0);
            m_playButton.transform.FindChild("text under").GetComponent<TextMesh>().color = 
                new Color(
                    0.39215687f, 
                    0f,
                    0.15686275f,                
                    1f);
            m_playButton.transform.FindChild("text under").localPosition = new Vector3(
                0, -0.05f, 0);
        }
    }

    /// <summary>
    /// Counterpart of OnOverPlay: puts both play labels back at their resting heights and colours,
    /// and also acts only for a non-zero language index.
    /// </summary>
    private void OnOffPlay()
    {
        if (DataManager.Instance.GetLanguageIndex() != 0)
        {
            m_playButton.transform.FindChild("text over").GetComponent<TextMesh>().color = 
                new Color(
                    0.87058824f, 
                    0.7490196f,
                    0.14117648f,                
                    1f);
            m_playButton.transform.FindChild("text over").localPosition = new Vector3(
                0, 0.15f, 0);
            m_playButton.transform.FindChild("text under").GetComponent<TextMesh>().color = 
                new Color(
                    0.9882353f, 
                    0.5647059f,
                    0f,                
                    1f);
            m_playButton.transform.FindChild("text under").localPosition = new Vector3(
                0, 0.1f, 0);
        }
    }

    /// <summary>
    /// Lowers both ad-offer labels by 12 units (coins text from -150 to -162, watch text from -110
    /// to -122) and gives both the same pressed colour. Each label is optional and is skipped when
    /// absent.
    /// </summary>
    private void OnOverAds()
    {
        var coinsText = m_resultsObj.transform.FindChild("coins text");
        if (coinsText != null)
        {
            coinsText.GetComponent<TextMesh>().color =
                new Color(
                    0.21960784f,
                    0,
                    0.3019608f,
                    1f);
            coinsText.transform.localPosition = new Vector3(0, -162, 0);
        }

        var watchText = m_resultsObj.transform.FindChild("watch text");
        if (watchText != null)
        {
            watchText.GetComponent<TextMesh>().color =
                new Color(
                    0.21960784f,
                    0,
                    0.3019608f,
                    1f);
            watchText.transform.localPosition = new Vector3(0, -122, 0);
        }
    }

    private void OnOffAds()
    {
        var coinsText = m_resultsObj.transform.FindChild("coins text");
        if (coinsText != null)
        {
            // The resting colour of the coin label depends on the language: white for a non-zero
            // index and a fixed non-white colour for index 0. The watch label always returns to
            // white.
            if (DataManager.Instance.GetLanguageIndex() != 0)
            {
                coinsText.GetComponent<TextMesh>().color = Color.white;
            }
            else
            {
                coinsText.GetComponent<TextMesh>().color =
                new Color(
                    0.99607843f,
                    0.76862746f,
                    0f,
                    1f);
            }
            // These resting heights are the values OnOverAds lowers by 12.
            coinsText.transform.localPosition = new Vector3(0, -150, 0);
        }

        var watchText = m_resultsObj.transform.FindChild("watch text");
        if (watchText != null)
        {
            watchText.GetComponent<TextMesh>().color = Color.white;
            watchText.transform.localPosition = new Vector3(0, -110, 0);
        }
    }

    /// <summary>
    /// Called when the video starts; pauses all game sound if a SoundManager exists.
    /// </summary>
    private void _OnShowAd()
    {
        if (SoundManager.Instance != null)
        {
            SoundManager.Instance.PauseAllSound();
        }
    }

    /// <summary>
    /// Called when the video closes; resumes the sound paused in _OnShowAd.
    /// </summary>
    private void _OnHideAd()
    {
        if (SoundManager.Instance != null)
        {
            SoundManager.Instance.ResumeAllSound();
        }
    }
    #endregion
}
