/*
 * Turns game events such as plays, high scores, menu visits, character purchases and use, ad
 * videos and share posts into named events with string parameters, and passes them to
 * AnalyticsManager.Instance.TrackEvent. Every method first returns silently when no
 * AnalyticsManager instance exists, so calls made before it is set up are dropped rather than
 * queued. Most methods choose between a first-time and a repeat event ID from a count the caller
 * supplies, and attach a score as a string value. Character events share _ConvertID, which turns a
 * zero-based character index into a two-digit suffix.
 */
using UnityEngine;
using PRIRORA.Analytics;
using System.Collections.Generic;

//! analytics utility
/*!
  Interface to put our game's analytics into analytics manager.
*/

//! Utility class for analytics purpose
public static class AnalyticsUtil
{
    #region events
    //! Call when there's a play event toward end of the game. BI & flurry
    public static void LogNumTimesPlayed(int numPlaysTotal, int highScore, int highScoreWhen)
    {
        // The same null guard opens every method here; without it the TrackEvent call would
        // dereference a missing manager.
        if (AnalyticsManager.Instance == null)
        {
            return;
        }

        // Negative play counts are ignored and send nothing; zero falls into the first bucket
        // below.
        if (numPlaysTotal < 0)
        {
            return;
        }

        string numTimeID = "GAME_PLAYED_";

        // Buckets are checked in ascending order, so each count lands in the first range whose
        // upper bound it does not exceed; for example 45 passes the 10 and 30 checks and yields
        // GAME_PLAYED_31_60, and 101 yields GAME_PLAYED_ABOVE_100.
        if (numPlaysTotal <= 10)
        {
            numTimeID += "1_10";
        }
        else if (numPlaysTotal <= 30)
        {
            numTimeID += "11_30";
        }
        else if (numPlaysTotal <= 60)
        {
            numTimeID += "31_60";
        }
        else if (numPlaysTotal <= 100)
        {
            numTimeID += "61_100";
        }
        else
        {
            numTimeID += "ABOVE_100";
        }

        // The high score goes into the parameter key rather than the value: highScore 120 and
        // highScoreWhen 7 give the single pair SCORE_HIGHEST_120 = "7". Adding string.Empty
        // converts the int to its decimal text.
        Dictionary<string, string> parameters = new Dictionary<string, string>
        {
            { string.Format("SCORE_HIGHEST_{0}", highScore), highScoreWhen + string.Empty }
        };

        AnalyticsManager.Instance.TrackEvent(numTimeID, parameters);
    }

    //! High score event, adjust
    public static void LogHighScore(int highScore, int highScoreWhen)
    {
        if (AnalyticsManager.Instance == null)
        {
            return;
        }

        // Uses the same parameter layout as LogNumTimesPlayed, but under a fixed event ID instead
        // of a play-count bucket.
        string id = "HIGHEST_SCORE";

        Dictionary<string, string> parameters = new Dictionary<string, string>
        {
            { string.Format("SCORE_HIGHEST_{0}", highScore), highScoreWhen + string.Empty }
        };

        AnalyticsManager.Instance.TrackEvent(id, parameters);
    }

    //! Language chage
    public static void LogLanguageChange(LanguageManager.LanguageID id)
    {
        if (AnalyticsManager.Instance == null)
        {
            return;
        }

        // Formatting the enum writes its member name into the ID, so renaming a LanguageID member
        // changes the event name that is sent.
        string languageID = string.Format("SWITCHED_LANGUAGE_{0}", id);
        // No parameters are sent; the Adjust and Flurry platforms both accept a null dictionary.
        AnalyticsManager.Instance.TrackEvent(languageID, null);
    }

    //! log if the user hits main menu first time. BI
    public static void LogFirstUse()
    {
        if (AnalyticsManager.Instance == null)
        {
            return;
        }

        string firstID = "FIRST_TIME_MAIN_MENU";
        // The event is sent on every call, so the caller decides whether this is really the first
        // visit.
        AnalyticsManager.Instance.TrackEvent(firstID, null);
    }

    public static void LogCharacterShopOpened(int highScore, int numTimes)
    {
        if (AnalyticsManager.Instance == null)
        {
            return;
        }

        string id = string.Empty;
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        // Here a count of zero selects the first-visit event, while the menu, ad and share methods
        // below treat a count of one as the first; any other value, including a negative one,
        // takes the repeat branch.
        if (numTimes == 0)
        {
            id = "FIRST_MOVE_TO_CHARACTER_STORE";
            parameters.Add("SCORE_FIRST_MOVE_TO_CHARACTER_STORE", highScore + string.Empty);
        }
        else
        {
            id = "MOVE_TO_CHARACTER_STORE";
            parameters.Add("SCORE_MOVE_TO_CHARACTER_STORE", highScore + string.Empty);
        }

        AnalyticsManager.Instance.TrackEvent(id, parameters);
    }

    public static void LogLeaderboardOpened(int highScore, int numTimes)
    {
        if (AnalyticsManager.Instance == null)
        {
            return;
        }

        string id = string.Empty;
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        // Only a count of exactly one selects the FIRST_ event and key, so the first visit must
        // arrive with numTimes equal to 1; every other count reports the repeat event.
        if (numTimes == 1)
        {
            id = "FIRST_MOVE_TO_LEADERBOARD";
            parameters.Add("SCORE_FIRST_LEADERBOARD", highScore + string.Empty);
        }
        else
        {
            id = "MOVE_TO_LEADERBOARD";
            parameters.Add("SCORE_LEADERBOARD", highScore + string.Empty);
        }

        AnalyticsManager.Instance.TrackEvent(id, parameters);
    }

    public static void LogAchievementsOpened(int highScore, int numTimes)
    {
        if (AnalyticsManager.Instance == null)
        {
            return;
        }

        string id = string.Empty;
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        if (numTimes == 1)
        {
            id = "FIRST_MOVE_TO_ACHIEVEMENT";
            parameters.Add("SCORE_FIRST_ACHIEVEMENT", highScore + string.Empty);
        }
        else
        {
            id = "MOVE_TO_ACHIEVEMENT";
            parameters.Add("SCORE_ACHIEVEMENT", highScore + string.Empty);
        }

        AnalyticsManager.Instance.TrackEvent(id, parameters);
    }

    #region In app purchase and character
    public static void LogBuyCharacterWithCoins(int id, int highScore)
    {
        if (AnalyticsManager.Instance == null)
        {
            return;
        }

        // The event ID and its only parameter key are built from the same string, so id 3 produces
        // COINS_PURCHASED_CHARACTER_04 for both, with the high score as the value.
        string paraInt = _ConvertID(id);
        string buyID = string.Format("COINS_PURCHASED_CHARACTER_{0}", paraInt);
        Dictionary<string, string> parameters = new Dictionary<string, string>
        {
            {string.Format("COINS_PURCHASED_CHARACTER_{0}", paraInt), highScore + string.Empty }
        };
        AnalyticsManager.Instance.TrackEvent(buyID, parameters);
    }

    public static void LogBuyCharacterWithMoney(int id, int highScore)
    {
        if (AnalyticsManager.Instance == null)
        {
            return;
        }

        // Follows the same scheme as the coin purchase, with a MONEY prefix; id 0 gives
        // MONEY_PURCHASED_CHARACTER_01.
        string paraInt = _ConvertID(id);
        string buyID = string.Format("MONEY_PURCHASED_CHARACTER_{0}", paraInt);
        Dictionary<string, string> parameters = new Dictionary<string, string>
        {
            {string.Format("MONEY_PURCHASED_CHARACTER_{0}", paraInt), highScore + string.Empty }
        };
        AnalyticsManager.Instance.TrackEvent(buyID, parameters);
    }

    public static void LogUseCharacter(int id, int highScoreOfThisCharacter)
    {
        if (AnalyticsManager.Instance == null)
        {
            return;
        }

        string paraInt = _ConvertID(id);
        string usageID = string.Format("CHARACTER_USAGE_{0}", paraInt);
        // Unlike the purchase events, the key carries a SCORE_ prefix, and the value is the score
        // reached with this character rather than the overall high score.
        Dictionary<string, string> parameters = new Dictionary<string, string>
        {
            {string.Format("SCORE_CHARACTER_USAGE_{0}", paraInt), highScoreOfThisCharacter + string.Empty }
        };
        AnalyticsManager.Instance.TrackEvent(usageID, parameters);
    }
    #endregion

    #region AD videos
    /// <summary>
    /// The four ad-video methods differ only in their ID strings: each sends a FIRST_ variant with
    /// a matching SCORE_FIRST_ key when numTimes is 1, and the plain variant otherwise.
    /// </summary>
    public static void LogContinueVideoAdStarted(int highScore, int numTimes)
    {
        if (AnalyticsManager.Instance == null)
        {
            return;
        }

        string id = string.Empty;
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        if (numTimes == 1)
        {
            id = "FIRST_AD_VIDEO_CONTINUE_GAME_START";
            parameters.Add("SCORE_FIRST_AD_VIDEO_CONTINUE_GAME_START", highScore + string.Empty);
        }
        else
        {
            id = "AD_VIDEO_CONTINUE_GAME_START";
            parameters.Add("SCORE_AD_VIDEO_CONTINUE_GAME_START", highScore + string.Empty);
        }

        AnalyticsManager.Instance.TrackEvent(id, parameters);
    }

    public static void LogContinueVideoAdCompleted(int highScore, int numTimes)
    {
        if (AnalyticsManager.Instance == null)
        {
            return;
        }

        string id = string.Empty;
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        if (numTimes == 1)
        {
            id = "FIRST_AD_VIDEO_CONTINUE_GAME_COMPLETE";
            parameters.Add("SCORE_FIRST_AD_VIDEO_CONTINUE_GAME_COMPLETE", highScore + string.Empty);
        }
        else
        {
            id = "AD_VIDEO_CONTINUE_GAME_COMPLETE";
            parameters.Add("SCORE_AD_VIDEO_CONTINUE_GAME_COMPLETE", highScore + string.Empty);
        }

        AnalyticsManager.Instance.TrackEvent(id, parameters);
    }

    /// <summary>
    /// Result-page reward videos use RESULT_PAGE in place of CONTINUE_GAME in both the event ID and
    /// the parameter key.
    /// </summary>
    public static void LogRewardVideoAdStarted(int highScore, int numTimes)
    {
        if (AnalyticsManager.Instance == null)
        {
            return;
        }

        string id = string.Empty;
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        if (numTimes == 1)
        {
            id = "FIRST_AD_VIDEO_RESULT_PAGE_START";
            parameters.Add("SCORE_FIRST_AD_VIDEO_RESULT_PAGE_START", highScore + string.Empty);
        }
        else
        {
            id = "AD_VIDEO_RESULT_PAGE_START";
            parameters.Add("SCORE_AD_VIDEO_RESULT_PAGE_START", highScore + string.Empty);
        }

        AnalyticsManager.Instance.TrackEvent(id, parameters);
    }

    public static void LogRewardVideoAdComplete(int highScore, int numTimes)
    {
        if (AnalyticsManager.Instance == null)
        {
            return;
        }

        string id = string.Empty;
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        if (numTimes == 1)
        {
            id = "FIRST_AD_VIDEO_RESULT_PAGE_COMPLETE";
            parameters.Add("SCORE_FIRST_AD_VIDEO_RESULT_PAGE_COMPLETE", highScore + string.Empty);
        }
        else
        {
            id = "AD_VIDEO_RESULT_PAGE_COMPLETE";
            parameters.Add("SCORE_AD_VIDEO_RESULT_PAGE_COMPLETE", highScore + string.Empty);
        }

        AnalyticsManager.Instance.TrackEvent(id, parameters);
    }
    #endregion

    #region Facebook Share
    /// <summary>
    /// Share start and share complete follow the same first-or-repeat rule on numTimes equal to 1,
    /// using FACEBOOK_SHARE_POST IDs.
    /// </summary>
    public static void LogFacebookShareStart(int highScore, int numTimes)
    {
        if (AnalyticsManager.Instance == null)
        {
            return;
        }

        string id = string.Empty;
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        if (numTimes == 1)
        {
            id = "FIRST_FACEBOOK_SHARE_POST_START";
            parameters.Add("SCORE_FIRST_FACEBOOK_SHARE_POST_START", highScore + string.Empty);
        }
        else
        {
            id = "FACEBOOK_SHARE_POST_START";
            parameters.Add("SCORE_FACEBOOK_SHARE_POST_START", highScore + string.Empty);
        }

        AnalyticsManager.Instance.TrackEvent(id, parameters);
    }

    public static void LogFacebookShareComplete(int highScore, int numTimes)
    {
        if (AnalyticsManager.Instance == null)
        {
            return;
        }

        string id = string.Empty;
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        if (numTimes == 1)
        {
            id = "FIRST_FACEBOOK_SHARE_POST_COMPLETE";
            parameters.Add("SCORE_FIRST_FACEBOOK_SHARE_POST_COMPLETE", highScore + string.Empty);
        }
        else
        {
            id = "FACEBOOK_SHARE_POST_COMPLETE";
            parameters.Add("SCORE_FACEBOOK_SHARE_POST_COMPLETE", highScore + string.Empty);
        }

        AnalyticsManager.Instance.TrackEvent(id, parameters);
    }
    #endregion

    #endregion

    #region private utility

    /// <summary>
    /// Converts a zero-based index to a one-based number padded to at least two digits: 0 gives
    /// "01", 8 gives "09", 9 gives "10", and 99 gives "100" with no padding.
    /// </summary>
    private static string _ConvertID(int id)
    {
        string numberString = (id + 1) + string.Empty;
        // The test uses the one-based value, so padding stops exactly when the displayed number
        // reaches two digits.
        if (id + 1 < 10)
        {
            numberString = "0" + numberString;
        }

        return numberString;
    }

    #endregion
}
