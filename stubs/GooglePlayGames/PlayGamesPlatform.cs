// Stand-in for the Google Play Games plugin's PlayGamesPlatform: sign-in succeeds, achievement and score reports are printed.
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

        /// <summary>Saved-game blobs by file name, for the run (tests clear them).</summary>
        public static readonly Dictionary<string, byte[]> SavedGames = new Dictionary<string, byte[]>();

        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
        readonly ISavedGameClient savedGame;

        PlayGamesPlatform()
        {
            savedGame = new SavedGameClient(this);
        }

        public static PlayGamesPlatform Instance
        {
            get { if (instance == null) instance = new PlayGamesPlatform(); return instance; }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            // As the plugin does, a second initialization is ignored.
            if (instance == null) instance = new PlayGamesPlatform();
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
            // No report reaches the Play Games service: on a later frame the callback gets only
            // the sign-in state, not a server answer.
            Later(callback, Reports("achievement " + achievementID + " " + progress));
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Later(callback, Reports("score " + score + " to " + board));
        }

        // A report is accepted only when signed in.
        bool Reports(string what)
        {
            Debug.Log("GPGS: reports " + what + (user.authenticated ? "" : ": not signed in"));
            return user.authenticated;
        }

        /// <summary>
        /// These only log, whereas the real plugin opens the native achievements or leaderboard
        /// screen.
        /// </summary>
        public void ShowAchievementsUI() { Shown("achievements"); }
        public void ShowLeaderboardUI(string leaderboardId) { Shown("leaderboard " + leaderboardId); }

        static void Shown(string what)
        {
            Debug.Log("GPGS: shows " + what);
        }

        static void Later(Action<bool> callback, bool result)
        {
            if (callback != null) DeviceCallbacks.Later(() => callback(result));
        }

        class PlayGamesLocalUser : ILocalUser
        {
            public bool authenticated { get; set; }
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
