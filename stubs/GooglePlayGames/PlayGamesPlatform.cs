// Stand-in for Google Play Games (GooglePlayGames.PlayGamesPlatform). Activate() makes it the
// platform behind UnityEngine.Social. Sign-in succeeds at once as a local user; scores and
// achievement progress succeed and are kept in ReportedScores / ReportedProgress (in order) and
// printed; the leaderboard and achievement screens only print a line.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        private static PlayGamesPlatform s_instance = null;

        /// <summary>Readable record: every score reported, as (leaderboard id, score).</summary>
        public static readonly List<KeyValuePair<string, long>> ReportedScores = new List<KeyValuePair<string, long>>();

        /// <summary>Readable record: every achievement progress reported, as (achievement id, progress 0-100).</summary>
        public static readonly List<KeyValuePair<string, double>> ReportedProgress = new List<KeyValuePair<string, double>>();

        private readonly PlayGamesLocalUser m_localUser = new PlayGamesLocalUser();

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (s_instance == null)
                    s_instance = new PlayGamesPlatform();
                return s_instance;
            }
        }

        /// <summary>Makes this platform UnityEngine.Social.Active and returns it.</summary>
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        /// <summary>Test helper: signed out, with no reports recorded.</summary>
        public static void StandInReset()
        {
            if (s_instance != null)
                s_instance.m_localUser.SignOut();
            ReportedScores.Clear();
            ReportedProgress.Clear();
        }

        public ILocalUser localUser
        {
            get { return m_localUser; }
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            ReportedScores.Add(new KeyValuePair<string, long>(board, score));
            Print("score " + score + " reported to leaderboard " + board);
            if (callback != null)
                callback(true);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            ReportedProgress.Add(new KeyValuePair<string, double>(achievementID, progress));
            Print("achievement " + achievementID + " progress " + progress + (progress >= 100.0 ? " (unlocked)" : string.Empty));
            if (callback != null)
                callback(true);
        }

        public void ShowAchievementsUI()
        {
            Print("achievements screen shown");
        }

        public void ShowLeaderboardUI()
        {
            Print("leaderboards screen shown");
        }

        internal static void Print(string line)
        {
            EngineHost.Output.WriteLine("[PlayGames] " + line);
        }
    }

    /// <summary>The local player; Authenticate always succeeds.</summary>
    public class PlayGamesLocalUser : ILocalUser
    {
        public const string STAND_IN_USER_ID = "local-player";

        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            if (!authenticated)
            {
                authenticated = true;
                PlayGamesPlatform.Print("signed in as " + STAND_IN_USER_ID);
            }

            if (callback != null)
                callback(true);
        }

        internal void SignOut()
        {
            authenticated = false;
        }
    }
}
