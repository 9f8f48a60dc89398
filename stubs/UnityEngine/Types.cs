// Stand-in for the Unity engine's value types and the static services the scripts call: input,
// screen, application, saved prefs, resources, random numbers, logging, sound, social and analytics.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
    }

    public enum KeyCode { None, Escape }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    /// <summary>What the host sets for the frame; the button-up and key flags last one frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseButton, mouseButtonUp;
        public static KeyCode keyDown;
        public static int touchCount;

        public static bool GetMouseButton(int button) { return mouseButton; }

        public static bool GetMouseButtonUp(int button) { return mouseButtonUp; }

        public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
    }

    public static class Screen
    {
        public static int width = 768, height = 1280;
        public static int sleepTimeout;
    }

    public static class Application
    {
        public static string version { get { return "1.0"; } }

        /// <summary>The scene of that name replaces the current one at the end of the frame.</summary>
        public static void LoadLevel(string name) { Engine.nextScene = name; }

        public static void Quit() { Engine.quit = true; }

        // No store or browser here: the URL is printed.
        public static void OpenURL(string url) { Console.WriteLine("[open url] " + url); }
    }

    /// <summary>Saved ints, kept in a small file so that they survive a restart.</summary>
    public static class PlayerPrefs
    {
        static string file;
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        internal static void Open(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (string[] pair in File.ReadAllLines(path).Select(l => l.Split('=')))
            {
                values[pair[0]] = int.Parse(pair[1]);
            }
        }

        public static int GetInt(string key) { return values.TryGetValue(key, out int value) ? value : 0; }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Resources
    {
        /// <summary>A ScriptableObject filled from Resources/path.json beside the program, or the
        /// prefab the host registered under that name; null when there is neither.</summary>
        public static Object Load(string path, Type type)
        {
            if (!typeof(ScriptableObject).IsAssignableFrom(type)) return Engine.prefabs.GetValueOrDefault(path);
            string json = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(json)) return null;
            return (Object)JsonSerializer.Deserialize(File.ReadAllText(json), type, new JsonSerializerOptions { IncludeFields = true });
        }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed) { random = new System.Random(seed); }

        /// <summary>From min up to, but not including, max.</summary>
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("[log] " + message); }
    }

    public class AudioClip : Object { }

    /// <summary>Stands in for the sound device: what it plays is printed, unless it is muted.</summary>
    public class AudioSource : MonoBehaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        bool muted, looping;

        /// <summary>Muting or unmuting a looping sound is printed too.</summary>
        public bool mute
        {
            get { return muted; }
            set
            {
                if (looping && value != muted) Console.WriteLine("[sound] " + clip.name + (value ? " muted" : " unmuted"));
                muted = value;
            }
        }

        public void Play()
        {
            looping = loop;
            if (!mute) Console.WriteLine("[sound] " + (loop ? "loop " : "play ") + clip.name + " at volume " + volume);
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            if (!mute) Console.WriteLine("[sound] play " + oneShot.name);
        }
    }

    /// <summary>Forwards to the active social platform, which Play Games makes itself.</summary>
    public static class Social
    {
        public static ISocialPlatform Active;

        public static ILocalUser localUser { get { return Active.localUser; } }

        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }

        public static void ReportProgress(string id, double progress, Action<bool> callback) { Active.ReportProgress(id, progress, callback); }

        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }

        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ReportProgress(string id, double progress, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.Analytics
{
    // Stand-in for Unity Analytics: the event is printed, not sent.
    public static class AnalyticsEvent
    {
        public static void Custom(string name, IDictionary<string, object> data)
        {
            Console.WriteLine("[unity analytics] " + name + " " + string.Join(", ", data.Select(p => p.Key + "=" + p.Value)));
        }
    }
}
