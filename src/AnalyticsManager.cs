/// <summary>
/// Lazily created owner of the five analytics wrappers. Init starts them all.
/// </summary>
public class AnalyticsManager
{
    /// <summary>
    /// Null until Instance is first read; creating the manager starts no wrapper until Init is
    /// called.
    /// </summary>
    private static AnalyticsManager instance;

    FirebaseAnalyticsManager firebase = new FirebaseAnalyticsManager();
    GameAnalyticsMananger gameAnalytics = new GameAnalyticsMananger();
    ToastAnalyticsManager toast = new ToastAnalyticsManager();
    UnityAnalyticsManager unity = new UnityAnalyticsManager();

    public static AnalyticsManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AnalyticsManager();
            }
            return instance;
        }
    }

    public void Init()
    {
        firebase.Init();
        // Flurry's wrapper is reached through its own static Instance rather than a field like the
        // other four.
        FlurryAnalyticsManager.Instance.Init();
        gameAnalytics.Init();
        toast.Init();
        unity.Init();
    }
}
