// Stand-in for the Unity engine (UnityEngine): Application — folders, scene changes, quit, log callback.
// Settings (environment variables, read once):
//   UNITY_DATA_PATH            -> dataPath              (default: <current directory>/Data)
//   UNITY_STREAMING_ASSETS     -> streamingAssetsPath   (default: <dataPath>/StreamingAssets)
//   UNITY_PERSISTENT_DATA_PATH -> persistentDataPath    (default: <current directory>/PersistentData; created if missing)
//   UNITY_TEMPORARY_CACHE_PATH -> temporaryCachePath    (default: <system temp>/UnityCache; created if missing)
//   UNITY_SYSTEM_LANGUAGE      -> systemLanguage        (a SystemLanguage name, default English)
//   UNITY_LEVELS               -> scene names in build order, comma-separated; gives loadedLevel indexes
//                                 (the first one is the scene running at start, index 0, unnamed if the setting is empty;
//                                  a name not listed gets the next free index when first loaded).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        static string Setting(string name, string fallback)
        {
            var v = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(v) ? fallback : v;
        }

        static string Folder(string name, string fallback)
        {
            var path = Path.GetFullPath(Setting(name, fallback));
            Directory.CreateDirectory(path);
            return path.Replace('\\', '/');
        }

        static string s_dataPath, s_streaming, s_persistent, s_tempCache;

        public static string dataPath => s_dataPath ??= Path.GetFullPath(Setting("UNITY_DATA_PATH", "Data")).Replace('\\', '/');
        public static string streamingAssetsPath => s_streaming ??= Path.GetFullPath(Setting("UNITY_STREAMING_ASSETS", Path.Combine(dataPath, "StreamingAssets"))).Replace('\\', '/');
        public static string persistentDataPath => s_persistent ??= Folder("UNITY_PERSISTENT_DATA_PATH", "PersistentData");
        public static string temporaryCachePath => s_tempCache ??= Folder("UNITY_TEMPORARY_CACHE_PATH", Path.Combine(Path.GetTempPath(), "UnityCache"));

        public static SystemLanguage systemLanguage =>
            Enum.TryParse(Setting("UNITY_SYSTEM_LANGUAGE", "English"), true, out SystemLanguage l) ? l : SystemLanguage.Unknown;

        public static int targetFrameRate { get; set; } = -1;

        // ---- scenes ----
        static List<string> s_levels;
        static List<string> Levels
        {
            get
            {
                if (s_levels != null) return s_levels;
                s_levels = new List<string>(Setting("UNITY_LEVELS", "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));
                if (s_levels.Count == 0) s_levels.Add("");   // the unnamed start scene is index 0
                return s_levels;
            }
        }

        static string s_loadedLevelName;
        public static string loadedLevelName => s_loadedLevelName ??= Levels[0];
        public static int loadedLevel { get; private set; }

        static string s_pendingLevel;
        static AsyncOperation s_pendingOp;

        /// <summary>Changes the scene at the end of this frame: scene contents are not here, so the change
        /// destroys every root object not kept by DontDestroyOnLoad and sends OnLevelWasLoaded(index) to those kept.</summary>
        public static void LoadLevel(string name)
        {
            s_pendingLevel = name;
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            s_pendingLevel = name;
            return s_pendingOp = new AsyncOperation();
        }

        internal static void ProcessLevelLoad()
        {
            if (s_pendingLevel == null) return;
            string name = s_pendingLevel;
            var op = s_pendingOp;
            s_pendingLevel = null;
            s_pendingOp = null;
            Runtime.UnloadScene();
            int index = Levels.IndexOf(name);
            if (index < 0) { Levels.Add(name); index = Levels.Count - 1; }
            s_loadedLevelName = name;
            loadedLevel = index;
            op?.Complete();
            foreach (var mb in Runtime.Behaviours())
                if (!mb.m_destroyed && mb.m_gameObject.activeInHierarchy) Messages.Call(mb, "OnLevelWasLoaded", index);
        }

        // ---- quit ----
        internal static volatile bool s_quit;

        /// <summary>Sends OnApplicationQuit, saves PlayerPrefs and ends PlayerLoop.Run.</summary>
        public static void Quit()
        {
            if (s_quit) return;
            s_quit = true;
            foreach (var mb in Runtime.Behaviours())
                if (!mb.m_destroyed) Messages.Call(mb, "OnApplicationQuit");
            PlayerPrefs.Save();
        }

        /// <summary>There is no screen to capture here; nothing is written.</summary>
        public static void CaptureScreenshot(string filename) { }

        // ---- log callback ----
        static LogCallback s_logCallback;

        public static void RegisterLogCallback(LogCallback handler) => s_logCallback = handler;

        [ThreadStatic] static bool t_inCallback;
        internal static int s_mainThread = -1;   // set by the first PlayerLoop.Step
        static readonly System.Collections.Concurrent.ConcurrentQueue<(string, string, LogType)> s_offThreadLogs = new();

        /// <summary>As in Unity, the callback runs on the main thread: logs from other threads wait for the next frame.</summary>
        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            if (s_logCallback == null) return;
            if (s_mainThread != -1 && Environment.CurrentManagedThreadId != s_mainThread)
            {
                s_offThreadLogs.Enqueue((condition, stackTrace, type));
                return;
            }
            if (t_inCallback) return;
            t_inCallback = true;
            try { s_logCallback?.Invoke(condition, stackTrace, type); }
            finally { t_inCallback = false; }
        }

        internal static void FlushOffThreadLogs()
        {
            while (s_offThreadLogs.TryDequeue(out var e)) RaiseLog(e.Item1, e.Item2, e.Item3);
        }
    }
}
