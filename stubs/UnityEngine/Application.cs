// Stand-in for UnityEngine.Application (and RuntimePlatform, NetworkReachability, SystemLanguage): the host sets the
// folders and device values through the setters; platform is Android; OpenURL and Quit are only logged.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public enum SystemLanguage
    {
        Chinese = 6, English = 10, Japanese = 22, Korean = 23, Portuguese = 28, Russian = 30, Spanish = 34,
        ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback cb = logMessageReceived;
            if (cb != null) cb(condition, stackTrace, type);
        }

        static string s_PersistentDataPath;

        static string Dir(string path) { Directory.CreateDirectory(path); return path; }

        // folders: the host sets them; by default they are beside the running program
        public static string persistentDataPath
        {
            get { return Dir(s_PersistentDataPath ?? Path.Combine(AppContext.BaseDirectory, "PersistentData")); }
            set { s_PersistentDataPath = value; }
        }
        public static string streamingAssetsPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static string dataPath { get; set; } = AppContext.BaseDirectory.TrimEnd('/', '\\');

        /// <summary>
        /// Always Android in this stub, unlike Unity, which reports the platform the player runs
        /// on; isEditor is likewise fixed at false.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isEditor { get { return false; } }
        public static string version { get; set; } = "1.0";
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// OpenURL and Quit only write a console line, unlike Unity, where OpenURL opens the
        /// address and Quit closes the player.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL: " + url); }
        public static void Quit() { Console.WriteLine("Application.Quit"); }
    }
}
