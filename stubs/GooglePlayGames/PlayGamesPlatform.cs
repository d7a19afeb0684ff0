// Stand-in for the Google Play Games plugin's PlayGamesPlatform: sign-in succeeds, achievements and scores are recorded.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instance;

        // Records for the run (tests read and may clear them).
        public static readonly List<(string id, double progress)> Achievements = new List<(string id, double progress)>();
        public static readonly List<(string board, long score)> Scores = new List<(string board, long score)>();
        /// <summary>"leaderboard &lt;id&gt;" or "achievements" each time such a UI was opened.</summary>
        public static readonly List<string> UIShown = new List<string>();
        /// <summary>Saved-game blobs by file name.</summary>
        public static readonly Dictionary<string, byte[]> SavedGames = new Dictionary<string, byte[]>();
        internal static readonly Dictionary<string, string> SavedGameDescriptions = new Dictionary<string, string>();

        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
        readonly ISavedGameClient savedGame;

        PlayGamesPlatform(PlayGamesClientConfiguration configuration)
        {
            savedGame = new SavedGameClient(this);
        }

        public static PlayGamesPlatform Instance
        {
            get { if (instance == null) instance = new PlayGamesPlatform(new PlayGamesClientConfiguration.Builder().Build()); return instance; }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            // As the plugin does, a second initialization is ignored.
            if (instance == null) instance = new PlayGamesPlatform(configuration);
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser { get { return user; } }
        public ISavedGameClient SavedGame { get { return savedGame; } }
        public bool IsAuthenticated() { return user.authenticated; }
        public void SignOut() { user.authenticated = false; }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            bool ok = user.authenticated;
            if (ok) Achievements.Add((achievementID, progress));
            Later(callback, ok);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            bool ok = user.authenticated;
            if (ok) Scores.Add((board, score));
            Later(callback, ok);
        }

        public void ShowAchievementsUI() { Shown("achievements"); }
        public void ShowLeaderboardUI(string leaderboardId) { Shown("leaderboard " + leaderboardId); }

        static void Shown(string what)
        {
            UIShown.Add(what);
            Debug.Log("GPGS: shows " + what);
        }

        static void Later(Action<bool> callback, bool result)
        {
            if (callback != null) DeviceCallbacks.Later(() => callback(result));
        }

        class PlayGamesLocalUser : ILocalUser
        {
            public bool authenticated { get; set; }
            public string userName { get { return authenticated ? "Player" : string.Empty; } }
            public string id { get { return authenticated ? "g0000000000000000001" : string.Empty; } }
            public Texture2D image { get { return null; } }

            public void Authenticate(Action<bool> callback)
            {
                // Sign-in always succeeds, on the next frame.
                DeviceCallbacks.Later(() =>
                {
                    authenticated = true;
                    if (callback != null) callback(true);
                });
            }
        }
    }
}
