// Stand-in for the Unity engine's runtime services (Unity is not rebuilt): time, input, screen,
// saved preferences, the application and its log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime = PlayerLoop.step;
    }

    /// <summary>
    /// The fields are set by the host: a finger held on the screen, and the device's tilt.
    /// </summary>
    public static class Input
    {
        public static bool touching;
        public static Vector3 mousePosition;
        public static Vector3 acceleration;

        public static bool GetMouseButton(int button) => touching;
    }

    public static class Screen
    {
        public static int width = 1080;
    }

    /// <summary>
    /// Kept in a file under Application.persistentDataPath, written at every change.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static string loadedFrom;
        static Dictionary<string, int> values;

        static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.txt");

        static Dictionary<string, int> Values
        {
            get
            {
                if (loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(FilePath)
                        ? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                        : new Dictionary<string, int>();
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public enum RuntimePlatform
    {
        OSXPlayer,
        WindowsPlayer,
        LinuxPlayer,
        TizenPlayer
    }

    public static class Application
    {
        public static int targetFrameRate;

        /// <summary>
        /// This machine's; the host may set another.
        /// </summary>
        public static RuntimePlatform platform { get; set; } =
            OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

        /// <summary>
        /// The PERSISTENT_DATA_PATH setting, else a folder under the user's local data.
        /// </summary>
        public static string persistentDataPath => Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "car-game");

        public static void OpenURL(string url)
        {
            Debug.Log("Opens " + url);
        }

        /// <summary>
        /// Host only: the game ends; every object goes, those kept across loads too.
        /// </summary>
        public static void Quit()
        {
            PlayerLoop.Quit();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
