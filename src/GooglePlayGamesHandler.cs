using GooglePlayGames;
using UnityEngine;

/// <summary>
/// Signs in to Google Play Games at Start and tells BridgeManager_Caltavo the result; achievements
/// and scores are reported, and the lists shown, once signed in (a call made before that signs in first).
/// </summary>
public class GooglePlayGamesHandler : MonoBehaviour
{
    public static GooglePlayGamesHandler Instance;

    public bool isSignIn;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        SignIn();
    }

    public void SignIn()
    {
        PlayGamesPlatform.Instance.Authenticate(success =>
        {
            isSignIn = success;
            BridgeManager_Caltavo.Instance.OnSignInEvent(success);
        });
    }

    public void UnlockAchievement(string achievementId)
    {
        if (!isSignIn) SignIn();
        if (isSignIn) PlayGamesPlatform.Instance.ReportProgress(achievementId, 100.0, done => { });
    }

    public void PushScoreToLeaderboard(string leaderboardId, long score)
    {
        if (!isSignIn) SignIn();
        if (isSignIn) PlayGamesPlatform.Instance.ReportScore(score, leaderboardId, done => { });
    }

    public void ShowAchievements()
    {
        if (!isSignIn) SignIn();
        if (isSignIn) PlayGamesPlatform.Instance.ShowAchievementsUI();
    }

    public void ShowLeaderboard()
    {
        if (!isSignIn) SignIn();
        if (isSignIn) PlayGamesPlatform.Instance.ShowLeaderboardUI();
    }
}
