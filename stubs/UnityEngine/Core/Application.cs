// Stand-in for UnityEngine.Application (player facts, data folder, log callback, quit).
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        // The stack trace is only taken when someone listens.
        // As in the engine, a handler that throws does not reach the code that logged.
        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            foreach (LogCallback handler in logMessageReceived?.GetInvocationList() ?? Array.Empty<Delegate>())
            {
                try
                {
                    handler(condition, stackTrace ?? Environment.StackTrace, type);
                }
                catch (Exception e)
                {
                    Console.WriteLine("[Exception in a log handler] " + e.Message);
                }
            }
        }

        public static bool isPlaying => true;

        public static bool isEditor => false;

        // Runs as the mobile player it was built for.
        public static RuntimePlatform platform => RuntimePlatform.Android;

        public static bool isMobilePlatform => platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;

        public static string version => "1.0.0";

        // Settable so the host or a test can take the device offline.
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        // Folder of the player's saved data: $MTF_DATA_DIR, else a folder in the temp dir.
        internal static string DataDir
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("MTF_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                {
                    dir = Path.Combine(Path.GetTempPath(), "mtf-data");
                }
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static string persistentDataPath
        {
            get
            {
                string dir = Path.Combine(DataDir, "persistent");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static void OpenURL(string url) => Debug.Log("Application.OpenURL: " + url);

        public static bool QuitRequested { get; private set; }

        public static void Quit()
        {
            QuitRequested = true;
            // As on the phone, the player's leaving pauses the game before it quits.
            EngineLoop.Broadcast("OnApplicationPause", true);
            EngineLoop.Broadcast("OnApplicationQuit");
        }

        internal static void Reset() => QuitRequested = false;
    }
}
