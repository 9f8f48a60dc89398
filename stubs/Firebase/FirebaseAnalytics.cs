// Stand-in for the Firebase Analytics plug-in, which is not rebuilt here: events are printed, not sent.
using System;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name, string parameterName, string value) { Print(name, parameterName, value); }

        public static void LogEvent(string name, string parameterName, double value) { Print(name, parameterName, value); }

        public static void LogEvent(string name, string parameterName, int value) { Print(name, parameterName, value); }

        public static void LogEvent(string name, string parameterName, long value) { Print(name, parameterName, value); }

        static void Print(string name, string parameterName, object value)
        {
            Console.WriteLine("[firebase] " + name + " " + parameterName + "=" + value);
        }
    }
}
