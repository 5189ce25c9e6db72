// Stand-in for Unity's Time, Debug, Application, Screen, Resources, JsonUtility and TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;

        internal static void Advance(float dt, float realDt)
        {
            frameCount++;
            deltaTime = dt * timeScale;
            time += deltaTime;
            realtimeSinceStartup += realDt;
        }
    }

    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public static class Debug
    {
        private static void Write(string text, LogType type)
        {
            string prefix = type == LogType.Log ? "" : "[" + type + "] ";
            Console.WriteLine(prefix + text);
            Application.RaiseLog(text, Environment.StackTrace, type);
        }

        public static void Log(object message) => Write(message?.ToString() ?? "Null", LogType.Log);
        public static void LogWarning(object message) => Write(message?.ToString() ?? "Null", LogType.Warning);
        public static void LogError(object message) => Write(message?.ToString() ?? "Null", LogType.Error);
        public static void LogException(Exception exception) => Write(exception.ToString(), LogType.Exception);
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        WindowsPlayer,
        OSXPlayer,
        Android,
        IPhonePlayer,
        WebGLPlayer
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }

        /// <summary>
        /// Fixed at LinuxPlayer, and isMobilePlatform at false, on any host; Unity reports the
        /// platform actually running.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        public static bool isMobilePlatform => false;

        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// The folder named by PERSISTENT_DATA_PATH, else one under the user's home.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "Game");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        public static string version => Assembly.GetEntryAssembly()?.GetName().Version?.ToString(3) ?? "0.0.0";

        public static void OpenURL(string url)
        {
            // Only prints the URL; Unity opens it with the system's handler.
            Console.WriteLine("OpenURL: " + url);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 pixels; Unity reports the real screen or window size.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>
        /// Reads Resources/&lt;path&gt;.json or .txt next to the program as a TextAsset.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            if (loaded.TryGetValue(path, out var cached))
            {
                return cached as T;
            }
            foreach (var extension in new[] { ".json", ".txt", "" })
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + extension);
                // Only a T that a TextAsset can be assigned to can succeed; other asset types give
                // null here, where Unity would load them.
                if (typeof(T).IsAssignableFrom(typeof(TextAsset)) && File.Exists(file))
                {
                    var asset = new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
                    loaded[path] = asset;
                    return asset as T;
                }
            }
            return null;
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (var pair in loaded)
            {
                if (pair.Value == assetToUnload)
                {
                    loaded.Remove(pair.Key);
                    return;
                }
            }
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            // Parses with Newtonsoft.Json, which fills public properties and skips private
            // [SerializeField] fields, unlike Unity's JsonUtility.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
        }
    }
}
