// Stand-in for the Play Games plug-in and its sign-in service, which are not rebuilt here: a player
// is signed in when asked; achievement steps and unlocks and reported scores are kept and printed.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static PlayGamesPlatform Instance { get; private set; }

        public readonly Dictionary<string, int> steps = new Dictionary<string, int>();
        public readonly HashSet<string> unlocked = new HashSet<string>();
        public readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();

        public bool authenticated { get; private set; }
        public ILocalUser localUser { get { return this; } }

        /// <summary>
        /// This stub ignores the configuration, while the plug-in builds its client from it.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration) { Instance = new PlayGamesPlatform(); }

        /// <summary>Makes the platform Social.Active.</summary>
        public static PlayGamesPlatform Activate()
        {
            Instance ??= new PlayGamesPlatform();
            Social.Active = Instance;
            return Instance;
        }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            Console.WriteLine("[play games] signed in");
            // Here the callback runs at once with true, while the plug-in answers only after the
            // sign-in service does and can pass false.
            callback(true);
        }

        public void SignOut()
        {
            authenticated = false;
            Console.WriteLine("[play games] signed out");
        }

        public void IncrementAchievement(string id, int count, Action<bool> callback)
        {
            steps[id] = steps.GetValueOrDefault(id) + count;
            Console.WriteLine("[play games] achievement " + id + " at " + steps[id] + " steps");
            callback(true);
        }

        public void ReportProgress(string id, double progress, Action<bool> callback)
        {
            if (progress >= 100) unlocked.Add(id);
            Console.WriteLine("[play games] achievement " + id + " at " + progress + "%");
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!scores.ContainsKey(board)) scores[board] = new List<long>();
            scores[board].Add(score);
            Console.WriteLine("[play games] score " + score + " reported to " + board);
            callback(true);
        }

        public void ShowAchievementsUI()
        {
            Console.WriteLine("[play games] achievements: " + string.Join(", ",
                steps.Keys.Union(unlocked).Select(id => id + " " + steps.GetValueOrDefault(id) + " steps" + (unlocked.Contains(id) ? " unlocked" : ""))));
        }

        public void ShowLeaderboardUI()
        {
            Console.WriteLine("[play games] leaderboards: " + string.Join(", ",
                scores.Select(p => p.Key + " " + string.Join("/", p.Value.OrderByDescending(s => s)))));
        }
    }
}
