// Stand-in for Google Play Games for Unity (GooglePlayGames.PlayGamesPlatform): sign-in, achievements
// and leaderboards on the device. Each call prints what it would do; sign-in answers through its callback.
using System;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();

        public bool IsAuthenticated { get; private set; }

        static void Print(string line) { UnityEngine.EngineHost.Print("[playgames] " + line); }

        public void Authenticate(Action<bool> callback)
        {
            Print("sign in");
            IsAuthenticated = true;
            callback(true);
        }

        public void ReportProgress(string achievementId, double progress, Action<bool> callback)
        {
            Print("achievement " + achievementId + " progress " + progress);
            callback(IsAuthenticated);
        }

        public void ReportScore(long score, string leaderboardId, Action<bool> callback)
        {
            Print("score " + score + " to leaderboard " + leaderboardId);
            callback(IsAuthenticated);
        }

        public void ShowAchievementsUI() { Print("show achievements"); }

        public void ShowLeaderboardUI() { Print("show leaderboards"); }
    }
}
