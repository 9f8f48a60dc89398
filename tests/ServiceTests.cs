/*
 * Checks the analytics wrappers and the Play Games manager through what the printing SDKs log and
 * record. The first test calls each wrapper once and compares the whole log, line for line and in
 * order. The second signs out and shows that reports are then dropped. It also checks that opening
 * the leaderboard or achievements signs in before that screen is shown, and that reports are kept
 * after that.
 */
using GameAnalyticsSDK;
using GooglePlayGames;
using Xunit;

public class ServiceTests
{
    [Fact]
    public void EachAnalyticsWrapperReachesItsSdk()
    {
        Play.Start();
        // Said also empties the start-up log, so the comparison below sees only the calls that
        // follow.
        Assert.Contains("[toast] activation", Play.Said());

        FlurryAnalyticsManager.Instance.LogEvent("round", "score", "12");
        new FirebaseAnalyticsManager().LogEvent("round", "score", 12L);
        new UnityAnalyticsManager().LogEvent("round", "score", 12.5);
        new GameAnalyticsMananger().LogEvent(GAProgressionStatus.Complete, "world", "level", "stage", 12);
        new GameAnalyticsMananger().GetItem("coins", 3, "reward", "chest");
        new GameAnalyticsMananger().UseItem("coins", 2, "shop", "hint");
        new ToastAnalyticsManager().OnApplicationPause(true);
        new ToastAnalyticsManager().OnApplicationPause(false);
        // The app pauses and resumes; the game's wrapper hears of it before the plug-in does.
        new GameAnalyticsMananger().OnApplicationPause(true);
        // Each state arrives twice, yet the expected log holds one session ended line and one
        // session started line.
        GameAnalytics.OnApplicationPause(true);
        new GameAnalyticsMananger().OnApplicationPause(false);
        GameAnalytics.OnApplicationPause(false);
        new GameAnalyticsMananger().LogEvent(GAProgressionStatus.Start, "world", "level", "stage", 0);

        // Carriage returns are stripped, so the match holds with either line ending; the closing
        // empty string stands for the newline after the last line.
        Assert.Equal(string.Join("\n",
            "[flurry] round score=12",
            "[firebase] round score=12",
            "[unity analytics] round score=12.5",
            "[gameanalytics] progression Complete world level stage 12",
            "[gameanalytics] resource Source coins 3 reward chest",
            "[gameanalytics] resource Sink coins 2 shop hint",
            "[toast] deactivation",
            "[toast] activation",
            "[gameanalytics] session ended",
            "[gameanalytics] session started",
            "[gameanalytics] progression Start world level stage 0", ""), Play.Said().Replace("\r", ""));
    }

    [Fact]
    public void ReportsAreDroppedWhileSignedOutAndTheBoardsSignInFirst()
    {
        Play.ToMenu();
        GPGSManager.Instance.Logout();
        GPGSManager.Instance.AddLeaderboardPoint(50);
        GPGSManager.Instance.AchievementComplete(4);
        GPGSManager.Instance.UnLockAchievement("YOUR_ACHIEVEMENT_ID_5");
        // While signed out, neither the score of 50 nor either achievement call left a record.
        Assert.Empty(PlayGamesPlatform.Instance.scores);
        Assert.Empty(PlayGamesPlatform.Instance.unlocked);
        Play.Said();

        Host.Command("tap rankClick");
        string said = Play.Said();
        Assert.True(said.IndexOf("signed in") < said.IndexOf("[play games] leaderboards"), said);

        // Signed out again, so the achievements tap also has to sign in first.
        GPGSManager.Instance.Logout();
        Host.Command("tap achiveClick");
        said = Play.Said();
        Assert.True(said.IndexOf("signed in") < said.IndexOf("[play games] achievements"), said);

        GPGSManager.Instance.AddLeaderboardPoint(50);
        GPGSManager.Instance.UnLockAchievement("YOUR_ACHIEVEMENT_ID_5");
        // Only one 50 is listed: the report made while signed out was dropped, not queued.
        Assert.Equal(new long[] { 50 }, PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID"]);
        Assert.Contains("YOUR_ACHIEVEMENT_ID_5", PlayGamesPlatform.Instance.unlocked);
    }
}
