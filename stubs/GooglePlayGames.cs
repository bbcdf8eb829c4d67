// Plain stand-in for Google Play Games sign-in and leaderboards (GooglePlayGames): the local user is
// signed in at once, and the boards are kept in memory while the program runs.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        static readonly Dictionary<string, List<long>> boards = new Dictionary<string, List<long>>();
        bool signedIn;

        public static PlayGamesPlatform Instance { get; private set; }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration) => Instance = new PlayGamesPlatform();

        public static void Activate() => Social.Active = Instance;

        public ILocalUser localUser => this;

        /// <summary>
        /// Sign-in here succeeds at once and every time, whereas Google Play Games signs in
        /// asynchronously and can report failure.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            signedIn = true;
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (signedIn)
            {
                boards[board] = Scores(board).Append(score).ToList();
            }
            callback(signedIn);
        }

        public void ShowLeaderboardUI(string board) => Debug.Log($"Leaderboard {board}: " + string.Join(", ", Scores(board).OrderByDescending(score => score)));

        static List<long> Scores(string board) => boards.GetValueOrDefault(board, new List<long>());
    }
}
