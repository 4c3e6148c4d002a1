// Stand-in of the Unity engine (UnityEngine): Application (paths from the environment, Quit reported to EngineLoop's host).
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static bool runInBackground;
        /// <summary>
        /// Always Android, whatever the host; Unity reports the platform it actually runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        // the machine's language from LANG: Russian for ru, else English
        public static SystemLanguage systemLanguage { get { return (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("ru") ? SystemLanguage.Russian : SystemLanguage.English; } }

        // UNITY_PERSISTENT_DATA_PATH, else ~/.local/share/Feudals2; read at each call, made if missing
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "Feudals2");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        // UNITY_DATA_PATH, else the program's folder
        public static string dataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
                return string.IsNullOrEmpty(path) ? AppContext.BaseDirectory.TrimEnd('/', '\\') : path;
            }
        }

        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }

        // the web player's page address: UNITY_SRC_VALUE, else empty
        public static string srcValue { get { return Environment.GetEnvironmentVariable("UNITY_SRC_VALUE") ?? ""; } }

        public static void OpenURL(string url) { Console.Error.WriteLine("OpenURL: " + url); }

        public static void Quit() { EngineLoop.QuitRequested = true; }
    }
}
