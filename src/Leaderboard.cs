using UnityEngine;

using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;


public class Leaderboard : MonoBehaviour
{
    /// <summary>
    /// InitializeInstance has to come before Activate so the platform uses this configuration. The
    /// static methods below rely on this Start having run.
    /// </summary>
    void Start()
    {
        //Google Service per Leaderboard
        //Using Google Service Login for Leaderboard
        PlayGamesClientConfiguration Config = new PlayGamesClientConfiguration.Builder().Build();

        //Set  palymanage singleton to play
        PlayGamesPlatform.InitializeInstance(Config);

        //Initialize playmange
        PlayGamesPlatform.Activate();

        //Login to google service
        Login();

    }

    private void Login()
    {
        // The sign-in result is ignored.
        Social.localUser.Authenticate(sucess => { });
    }

    public static void PostToLeaderBoard(long newScore)
    {
        // The report result is ignored, so a failed post is not retried.
        Social.ReportScore(newScore, GPGSIds.leaderboard_leaderboard, success => { });
    }

    public static void ShowLeaderboardUI()
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.leaderboard_leaderboard);
    }
}
