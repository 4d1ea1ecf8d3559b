// Stand-in for Unity's Social API and the Play Games plugin's PlayGamesPlatform, so the game's
// scripts run outside the engine. The sign-in and achievements service is not rebuilt: sign-in
// succeeds, unlocked achievements and each leaderboard's best score are kept in memory, each call is
// printed, and the UIs print what is kept. No network.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser => Active.localUser;

        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
        public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesLocalUser : ILocalUser
    {
        public bool authenticated;

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            // Unlike the Play Games plugin, whose sign-in goes to the service and can report
            // failure, this stub sets authenticated and calls back with true at once, so later
            // unlocks and score posts always take effect.
            callback(true);
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
        readonly List<string> achievements = new List<string>();
        readonly SortedDictionary<string, long> bestScores = new SortedDictionary<string, long>();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => user;

        public void UnlockAchievement(string achievementId, Action<bool> callback)
        {
            if (user.authenticated)
            {
                if (!achievements.Contains(achievementId))
                    achievements.Add(achievementId);
                Console.WriteLine("Play Games: unlocked " + achievementId);
            }
            callback(user.authenticated);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated)
            {
                if (!bestScores.TryGetValue(board, out long best) || score > best)
                    bestScores[board] = score;
                Console.WriteLine("Play Games: posted " + score + " to " + board);
            }
            callback(user.authenticated);
        }

        public void ShowAchievementsUI() => Console.WriteLine("Play Games achievements: " + string.Join(", ", achievements));

        public void ShowLeaderboardUI()
        {
            foreach (KeyValuePair<string, long> board in bestScores)
                Console.WriteLine("Play Games leaderboard " + board.Key + ": " + board.Value);
        }
    }
}
