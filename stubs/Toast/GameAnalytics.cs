// Stand-in for the Toast Analytics plug-in, which is not rebuilt here: traces are printed, not sent.
using System;
using UnityEngine;

namespace Toast.Analytics
{
    public class GameAnalyticsUnityPluginController : MonoBehaviour { }

    public static class GameAnalytics
    {
        public static void setDebugMode(bool debug) { Console.WriteLine("[toast] debug mode " + debug); }

        /// <summary>Non-zero when the app or company id is empty.</summary>
        public static int initializeSdk(string appId, string companyId, string appVersion, bool useLoggingUserId)
        {
            if (string.IsNullOrEmpty(appId) || string.IsNullOrEmpty(companyId)) return 1;
            Console.WriteLine("[toast] initialized " + appId + " " + companyId + " " + appVersion);
            return 0;
        }

        public static void traceActivation() { Console.WriteLine("[toast] activation"); }

        public static void traceDeactivation() { Console.WriteLine("[toast] deactivation"); }

        public static void traceEvent(string type, string code, string param1, string param2, double value, int level)
        {
            Console.WriteLine("[toast] event " + type + " " + code + " " + param1 + " " + param2 + " " + value + " level " + level);
        }

        public static void traceMoneyAcquisition(string usageCode, string type, double amount, int level)
        {
            Console.WriteLine("[toast] money acquired " + usageCode + " " + type + " " + amount + " level " + level);
        }

        public static void traceMoneyConsumption(string usageCode, string type, double amount, int level)
        {
            Console.WriteLine("[toast] money consumed " + usageCode + " " + type + " " + amount + " level " + level);
        }
    }
}
