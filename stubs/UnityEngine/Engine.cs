// Stand-in for the engine's static services (Time, Input, PlayerPrefs, Application) and the
// WaitForSeconds and SerializeField types that the scripts use; EngineHost drives them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// The host's frame step times timeScale.
        /// </summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public enum KeyCode
    {
        L = 108
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> Pressed = new HashSet<KeyCode>();

        /// <summary>
        /// True in the frame in which the host pressed the key.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return Pressed.Contains(key);
        }
    }

    /// <summary>
    /// Ints by key, written by Save to a file in a folder outside the game, so they outlive a
    /// restart of the game.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        static PlayerPrefs()
        {
            Open(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game"));
        }

        internal static void Open(string folder)
        {
            file = Path.Combine(folder, "PlayerPrefs.txt");
            values.Clear();
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] pair = line.Split('=');
                    values[pair[0]] = int.Parse(pair[1]);
                }
            }
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
        }

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>
        /// Loads the scene with that build index at the end of the frame.
        /// </summary>
        public static void LoadLevel(int index)
        {
            EngineHost.PendingLevel = index;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open URL: " + url);
        }

        public static void Quit()
        {
            EngineHost.QuitRequested = true;
        }
    }

    /// <summary>
    /// Holds a coroutine for seconds of scaled time.
    /// </summary>
    public class WaitForSeconds
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
