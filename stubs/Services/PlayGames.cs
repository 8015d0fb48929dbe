// Stand-in for the Google Play Games sign-in service (namespaces GooglePlayGames,
// GooglePlayGames.BasicApi) and the engine's social API it plugs into (UnityEngine.Social,
// UnityEngine.SocialPlatforms). Signs in the local player of this machine, records every reported
// score and every time the leaderboard is shown, in static lists that tests read.
// PlayGamesPlatform.SignInFails (test only) makes sign-in fail.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
        bool underage { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void Authenticate(ILocalUser user, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowLeaderboardUI();
    }
}

namespace UnityEngine
{
    public static class Social
    {
        private static ISocialPlatform active;

        /// <summary>The platform in use; on this device Play Games is the only one there is.</summary>
        public static ISocialPlatform Active
        {
            get { return active ?? (active = GooglePlayGames.PlayGamesPlatform.Instance); }
            set { active = value; }
        }

        public static ILocalUser localUser { get { return Active.localUser; } }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Active.ReportScore(score, board, callback);
        }

        public static void ShowLeaderboardUI()
        {
            Active.ShowLeaderboardUI();
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        public static readonly PlayGamesClientConfiguration DefaultConfiguration = new Builder().Build();

        public class Builder
        {
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }
}

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;

    /// <summary>A score the game reported to a leaderboard.</summary>
    public class ReportedScore
    {
        public ReportedScore(string leaderboardId, long score) { LeaderboardId = leaderboardId; Score = score; }
        public string LeaderboardId { get; private set; }
        public long Score { get; private set; }
        public override string ToString() { return LeaderboardId + "=" + Score; }
    }

    public class PlayGamesPlatform : ISocialPlatform
    {
        /// <summary>TEST ONLY: when true, signing in fails. Default false.</summary>
        public static bool SignInFails = false;
        /// <summary>Every score reported while signed in, in order.</summary>
        public static readonly List<ReportedScore> ReportedScores = new List<ReportedScore>();
        /// <summary>How often the leaderboard UI was shown to a signed-in player.</summary>
        public static int LeaderboardShownCount;

        public static bool DebugLogEnabled { get; set; }

        private static PlayGamesPlatform instance;
        public static PlayGamesPlatform Instance
        {
            get { return instance ?? (instance = new PlayGamesPlatform()); }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            instance = new PlayGamesPlatform();
        }

        /// <summary>Makes Play Games the platform behind UnityEngine.Social.</summary>
        public static PlayGamesPlatform Activate()
        {
            UnityEngine.Social.Active = Instance;
            return Instance;
        }

        private readonly LocalUser user;
        private PlayGamesPlatform() { user = new LocalUser(this); }

        public ILocalUser localUser { get { return user; } }

        public void Authenticate(ILocalUser unused, Action<bool> callback)
        {
            user.authenticated = !SignInFails;
            if (callback != null) callback(user.authenticated);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            bool ok = user.authenticated && !string.IsNullOrEmpty(board);
            if (ok) ReportedScores.Add(new ReportedScore(board, score));
            if (callback != null) callback(ok);
        }

        public void ShowLeaderboardUI()
        {
            if (user.authenticated) LeaderboardShownCount++;
        }

        /// <summary>The player of this machine: named after the OS account, id from the machine name.</summary>
        private class LocalUser : ILocalUser
        {
            private readonly PlayGamesPlatform platform;
            internal LocalUser(PlayGamesPlatform platform) { this.platform = platform; }

            public string userName { get { return authenticated ? Environment.UserName : string.Empty; } }
            public string id
            {
                get
                {
                    if (!authenticated) return "0";
                    using (var sha = SHA256.Create())
                    {
                        byte[] h = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                        return "g" + (BitConverter.ToUInt64(h, 0) % 100000000000000000UL).ToString("D17");
                    }
                }
            }
            public bool authenticated { get; internal set; }
            public bool underage { get { return false; } }

            public void Authenticate(Action<bool> callback) { platform.Authenticate(this, callback); }
        }
    }
}
