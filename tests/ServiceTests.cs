using GameAnalyticsSDK;
using GooglePlayGames;
using Xunit;

public class ServiceTests
{
    [Fact]
    public void EachAnalyticsWrapperReachesItsSdk()
    {
        Play.Start();
        Assert.Contains("[toast] activation", Play.Said());

        FlurryAnalyticsManager.Instance.LogEvent("round", "score", "12");
        new FirebaseAnalyticsManager().LogEvent("round", "score", 12L);
        new UnityAnalyticsManager().LogEvent("round", "score", 12.5);
        new GameAnalyticsMananger().LogEvent(GAProgressionStatus.Complete, "world", "level", "stage", 12);
        new GameAnalyticsMananger().GetItem("coins", 3, "reward", "chest");
        new GameAnalyticsMananger().UseItem("coins", 2, "shop", "hint");
        new ToastAnalyticsManager().OnApplicationPause(true);
        new ToastAnalyticsManager().OnApplicationPause(false);

        Assert.Equal(string.Join("\n",
            "[flurry] round score=12",
            "[firebase] round score=12",
            "[unity analytics] round score=12.5",
            "[gameanalytics] progression Complete world level stage 12",
            "[gameanalytics] resource Source coins 3 reward chest",
            "[gameanalytics] resource Sink coins 2 shop hint",
            "[toast] deactivation",
            "[toast] activation", ""), Play.Said().Replace("\r", ""));
    }

    [Fact]
    public void ReportsAreDroppedWhileSignedOutAndTheBoardsSignInFirst()
    {
        Play.ToMenu();
        GPGSManager.Instance.Logout();
        GPGSManager.Instance.AddLeaderboardPoint(50);
        GPGSManager.Instance.AchivementComplete(4);
        GPGSManager.Instance.UnLockAchievement("YOUR_ACHIEVEMENT_ID_5");
        Assert.Empty(PlayGamesPlatform.Instance.scores);
        Assert.Empty(PlayGamesPlatform.Instance.unlocked);
        Play.Said();

        Host.Command("tap rankClick");
        string said = Play.Said();
        Assert.True(said.IndexOf("signed in") < said.IndexOf("[play games] leaderboards"), said);

        GPGSManager.Instance.Logout();
        Host.Command("tap achiveClick");
        said = Play.Said();
        Assert.True(said.IndexOf("signed in") < said.IndexOf("[play games] achievements"), said);

        GPGSManager.Instance.AddLeaderboardPoint(50);
        GPGSManager.Instance.UnLockAchievement("YOUR_ACHIEVEMENT_ID_5");
        Assert.Equal(new long[] { 50 }, PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID"]);
        Assert.Contains("YOUR_ACHIEVEMENT_ID_5", PlayGamesPlatform.Instance.unlocked);
    }
}
