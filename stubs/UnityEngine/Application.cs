// Stand-in for UnityEngine.Application: the player's paths and platform. Data folders lie under one
// root that the setting GAME_DATA_ROOT gives (default: a folder in the system temp dir).
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8,
        Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        /// <summary>
        /// platform and isEditor are settable here with fixed defaults. In Unity both are read-only
        /// and report the running player.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxEditor;
        public static bool isEditor { get; set; } = true;
        public static bool isPlaying { get { return true; } }
        public static int targetFrameRate { get; set; } = -1;

        public static string dataRoot
        {
            get
            {
                var root = Environment.GetEnvironmentVariable("GAME_DATA_ROOT");
                if (string.IsNullOrEmpty(root)) root = Path.Combine(Path.GetTempPath(), "landemex-data");
                return root;
            }
        }

        static string Folder(string name)
        {
            var path = Path.Combine(dataRoot, name);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Each read creates the folder under dataRoot if needed. Unity gives a per-application
        /// folder chosen by the platform.
        /// </summary>
        public static string persistentDataPath { get { return Folder("persistent"); } }
        public static string temporaryCachePath { get { return Folder("cache"); } }
        public static string dataPath { get { return Folder("data"); } }

        /// <summary>The shipped 004_Assets/src/Assets/StreamingAssets (GAME_STREAMING_ASSETS overrides).</summary>
        public static string streamingAssetsPath
        {
            get
            {
                var set = Environment.GetEnvironmentVariable("GAME_STREAMING_ASSETS");
                if (!string.IsNullOrEmpty(set)) return set;
                foreach (var start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
                {
                    for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                    {
                        var path = Path.Combine(dir.FullName, "004_Assets", "src", "Assets", "StreamingAssets");
                        if (Directory.Exists(path)) return path;
                    }
                }
                return Path.Combine(Directory.GetCurrentDirectory(), "StreamingAssets");
            }
        }

        internal static void Raise(string message, string stack, LogType type)
        {
            var handler = logMessageReceived;
            if (handler != null) handler(message, stack, type);
        }
    }
}
