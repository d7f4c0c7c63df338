// Stand-in for Unity's social API: UnityEngine.Social and the UnityEngine.SocialPlatforms
// interfaces the game uses (ILocalUser, ISocialPlatform). Social hands every call to the active
// platform (Social.Active; GooglePlayGames.PlayGamesPlatform.Activate() sets it). With no platform
// active, sign-in fails and reports are refused, each with a printed line.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }

        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }

        void ReportScore(long score, string board, Action<bool> callback);

        void ReportProgress(string achievementID, double progress, Action<bool> callback);

        void ShowAchievementsUI();

        void ShowLeaderboardUI();
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        /// <summary>
        /// This is null by default. In Unity, Social.Active falls back to a built-in platform when
        /// none was set, so calls are never left without one.
        /// </summary>
        private static ISocialPlatform s_active = null;

        /// <summary>The platform every call goes to; null until one is activated.</summary>
        public static ISocialPlatform Active
        {
            get { return s_active; }
            set { s_active = value; }
        }

        public static ILocalUser localUser
        {
            get { return s_active != null ? s_active.localUser : NoPlatform.User; }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (s_active != null)
                s_active.ReportScore(score, board, callback);
            else
                NoPlatform.Refuse("report score " + score + " to " + board, callback);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (s_active != null)
                s_active.ReportProgress(achievementID, progress, callback);
            else
                NoPlatform.Refuse("report progress " + progress + " on " + achievementID, callback);
        }

        public static void ShowAchievementsUI()
        {
            if (s_active != null)
                s_active.ShowAchievementsUI();
            else
                NoPlatform.Refuse("show achievements", null);
        }

        public static void ShowLeaderboardUI()
        {
            if (s_active != null)
                s_active.ShowLeaderboardUI();
            else
                NoPlatform.Refuse("show leaderboards", null);
        }

        private class NoPlatform : ILocalUser
        {
            internal static readonly NoPlatform User = new NoPlatform();

            public bool authenticated
            {
                get { return false; }
            }

            public void Authenticate(Action<bool> callback)
            {
                Refuse("sign in", callback);
            }

            internal static void Refuse(string what, Action<bool> callback)
            {
                EngineHost.Output.WriteLine("[Social] " + what + ": no social platform active");
                if (callback != null)
                    callback(false);
            }
        }
    }
}
