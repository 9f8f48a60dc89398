// Stand-in for the GameAnalytics plug-in, which is not rebuilt here: events are printed, not sent.
using System;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void Initialize() { Console.WriteLine("[gameanalytics] initialized"); }

        public static void SetEnabledManualSessionHandling(bool enabled) { Console.WriteLine("[gameanalytics] manual session handling " + enabled); }

        public static void NewProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03, int score)
        {
            Console.WriteLine("[gameanalytics] progression " + status + " " + progression01 + " " + progression02 + " " + progression03 + " " + score);
        }

        public static void NewResourceEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
        {
            Console.WriteLine("[gameanalytics] resource " + flowType + " " + currency + " " + amount + " " + itemType + " " + itemId);
        }
    }
}

// The plug-in's .NET SDK, which src/ names only in a using.
namespace GameAnalyticsSDK.Net
{
    static class NetSdk { }
}
