// Stand-in for UnityEngine.Social and the UnityEngine.SocialPlatforms interfaces: forwards to the active platform.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        /// <summary>
        /// Of the profile members Unity declares, only image is present in this stub; userName, id,
        /// isFriend and state are absent.
        /// </summary>
        Texture2D image { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowAchievementsUI();
    }

    /// <summary>Unity's default platform until a plugin activates its own: signs in at once, stores nothing.</summary>
    public class Local : ISocialPlatform, ILocalUser
    {
        bool signedIn;
        public ILocalUser localUser { get { return this; } }
        public Texture2D image { get { return null; } }
        public bool authenticated { get { return signedIn; } }
        public void Authenticate(Action<bool> callback) { signedIn = true; if (callback != null) callback(true); }
        public void ReportProgress(string achievementID, double progress, Action<bool> callback) { if (callback != null) callback(signedIn); }
        public void ReportScore(long score, string board, Action<bool> callback) { if (callback != null) callback(signedIn); }
        public void ShowAchievementsUI() { }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        static ISocialPlatform active;

        public static ISocialPlatform Active
        {
            get { if (active == null) active = new Local(); return active; }
            set { active = value; }
        }

        public static ILocalUser localUser { get { return Active.localUser; } }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Active.ReportProgress(achievementID, progress, callback);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Active.ReportScore(score, board, callback);
        }

        public static void ShowAchievementsUI()
        {
            Active.ShowAchievementsUI();
        }
    }
}
