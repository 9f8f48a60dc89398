// Stand-in for the GameAnalytics plug-in, which is not rebuilt here: events are printed, not sent.
using System;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        static bool manual, session;

        public static void Initialize()
        {
            Console.WriteLine("[gameanalytics] initialized");
            OnApplicationPause(false);
        }

        public static void SetEnabledManualSessionHandling(bool enabled) { manual = enabled; }

        /// <summary>The device pausing or resuming the app: the plug-in ends or starts the session
        /// itself unless manual session handling is on.</summary>
        public static void OnApplicationPause(bool paused)
        {
            if (!manual) Session(!paused);
        }

        public static void StartSession() { if (manual) Session(true); }

        static void Session(bool started)
        {
            session = started;
            Console.WriteLine("[gameanalytics] session " + (started ? "started" : "ended"));
        }

        // Events outside a session are not sent.
        static bool Sent()
        {
            if (!session) Console.WriteLine("[gameanalytics] no session: event dropped");
            return session;
        }

        public static void NewProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03, int score)
        {
            if (Sent()) Console.WriteLine("[gameanalytics] progression " + status + " " + progression01 + " " + progression02 + " " + progression03 + " " + score);
        }

        public static void NewResourceEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
        {
            if (Sent()) Console.WriteLine("[gameanalytics] resource " + flowType + " " + currency + " " + amount + " " + itemType + " " + itemId);
        }
    }
}

// The plug-in's .NET SDK, which src/ names only in a using.
namespace GameAnalyticsSDK.Net
{
    static class NetSdk { }
}
