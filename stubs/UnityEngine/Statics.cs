// Stand-in for UnityEngine's static services: Debug, Application, PlayerPrefs, Time, Input, SystemInfo, Resources, GUILayout (Unity engine is not available here).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.Out.WriteLine(message); }

        public static void LogWarning(object message) { Console.Out.WriteLine("Warning: " + message); }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer = 13,
        Android = 11
    }

    public static class Application
    {
        private static string _streamingAssetsPath;

        public static string dataPath { get; set; } = AppContext.BaseDirectory.TrimEnd('/', '\\');
        public static string persistentDataPath { get; set; } = dataPath + "/PersistentData";

        public static string streamingAssetsPath
        {
            get { return _streamingAssetsPath ?? dataPath + "/StreamingAssets"; }
            set { _streamingAssetsPath = value; }
        }

        /// <summary>
        /// This stub always reports LinuxPlayer, while Unity reports the platform actually running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        public static void LoadLevelAdditive(string name) { Host.LoadScene(name); }

        /// <summary>
        /// Only logs the address in this stub; Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

        public static void Quit() { Host.QuitRequested = true; }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> _cache;

        private static Dictionary<string, object> Data
        {
            get
            {
                if (_cache != null) return _cache;
                _cache = new Dictionary<string, object>();
                var path = Path.Combine(Application.persistentDataPath, "playerprefs.txt");
                if (!File.Exists(path)) return _cache;
                foreach (var line in File.ReadAllLines(path))
                {
                    var p = line.Split('\t');
                    if (p.Length != 3) continue;
                    _cache[p[1]] = p[0] == "i" ? (object)int.Parse(p[2], CultureInfo.InvariantCulture) : float.Parse(p[2], CultureInfo.InvariantCulture);
                }
                return _cache;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object v;
            return Data.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            object v;
            return Data.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, value); }

        public static void SetFloat(string key, float value) { Set(key, value); }

        public static void DeleteKey(string key) { Data.Remove(key); Save(); }

        private static void Set(string key, object value)
        {
            Data[key] = value;
            // This stub writes every change to playerprefs.txt at once, whereas Unity keeps
            // changes in memory until PlayerPrefs.Save or quit.
            Save();
        }

        private static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(Path.Combine(Application.persistentDataPath, "playerprefs.txt"),
                _cache.Select(p => (p.Value is int ? "i\t" : "f\t") + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 1/30 s in this stub, where Unity gives the measured duration of the last frame.
        /// </summary>
        public static float deltaTime { get { return 1f / 30f; } }

        public static float time { get { return Host._frame / 30f; } }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyUp(KeyCode key) { return Host._keysUp.Contains(key); }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return Convert.ToHexStringLower(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))); }
        }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            Object asset;
            return Host._assets.TryGetValue(path, out asset) ? asset : null;
        }
    }

    public static class GUILayout
    {
        public static void BeginHorizontal() { }

        public static void EndHorizontal() { }

        public static bool Button(string text) { return Host.GuiButton(text); }

        /// <summary>
        /// Draws nothing in this stub, unlike Unity, which draws the label.
        /// </summary>
        public static void Label(string text) { }
    }
}
