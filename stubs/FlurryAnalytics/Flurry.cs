// Stand-in for the Flurry Analytics plug-in, which is not rebuilt here: calls are printed, not sent,
// and an event logged before a session has started fails.
using System;
using System.Collections.Generic;
using System.Linq;

namespace FlurryAnalytics
{
    public interface IAnalytics
    {
        void SetLogLevel(LogLevel level);
        void LogAppVersion(string version);
        void StartSession(string iosApiKey, string androidApiKey);
        EventRecordStatus LogEvent(string name, Dictionary<string, string> parameters);
    }

    public class Flurry : IAnalytics
    {
        public static Flurry Instance { get; } = new Flurry();

        bool sessionStarted;

        public void SetLogLevel(LogLevel level) { Console.WriteLine("[flurry] log level " + level); }

        public void LogAppVersion(string version) { Console.WriteLine("[flurry] app version " + version); }

        /// <summary>
        /// This stub ignores iosApiKey and only prints androidApiKey, while the Flurry plug-in
        /// starts the session with the key for the platform it runs on.
        /// </summary>
        public void StartSession(string iosApiKey, string androidApiKey)
        {
            sessionStarted = true;
            Console.WriteLine("[flurry] session started with " + androidApiKey);
        }

        public EventRecordStatus LogEvent(string name, Dictionary<string, string> parameters)
        {
            if (!sessionStarted) return EventRecordStatus.Failed;
            Console.WriteLine("[flurry] " + name + " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
            return EventRecordStatus.Recorded;
        }
    }
}
