/*
 * Provides static helpers over Unity's Social API, which the Google Play Games plugin backs:
 * sign-in on Start, leaderboard and achievement screens, score reports and achievement updates.
 * The result callbacks do not inspect success.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class GooglePlay : MonoBehaviour {

    public static GooglePlay GooglePL;

	// Use this for initialization
	void Start () {
        SignIn();
	}





    public void SignIn()
    {
        Social.localUser.Authenticate(success =>
        {
            print("Logged In!");
        });
    }

    public static void ShowLeaderBoard()
    {
        Social.ShowLeaderboardUI();
    }

    public static void AddScoreToLeaderBoard(string LeaderboardID, long Score)
    {
        Social.ReportScore(Score, LeaderboardID, success =>
        {
        });
    }

    public static void UnlockAchievement(string ID)
    {
        // A progress of 100 marks the achievement as fully unlocked.
        Social.ReportProgress(ID, 100f, success =>
        {
        });
    }

    public static void IncrementAchievement(string ID, int StepsToIncrement)
    {
        // Step increments go straight to PlayGamesPlatform.Instance, since Social has no increment
        // call.
        PlayGamesPlatform.Instance.IncrementAchievement(ID, StepsToIncrement, success =>
        {
        });
    }
    //SHOW ALL OF ACHI
    public static void ShowAchievements()
    {
        Social.ShowAchievementsUI();
    }
}
