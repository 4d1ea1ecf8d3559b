// Stand-in for Unity's value types and services (Color, Vector2, Mathf, Time, Application, Input,
// Sprite, Font, TextAsset, Resources, PlayerPrefs, SceneManager), so the game's scripts run outside
// the engine. PlayerPrefs live in a key=value text file; Resources reads the folder Resources beside
// the program; LoadScene only records the scene that would be shown.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1f, 1f, 1f);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
        public static float Max(float a, float b) => Math.Max(a, b);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        /// <summary>
        /// Presses a key for the next frame, as a player would.
        /// </summary>
        public static void PressKey(KeyCode key) => pressed.Add(key);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        internal static void EndFrame() => pressed.Clear();
    }

    public class Sprite
    {
        public string name;
    }

    public class Font
    {
    }

    public class TextAsset
    {
        public TextAsset(string text) => this.text = text;
        public string text { get; }
    }

    public static class Resources
    {
        /// <summary>
        /// A TextAsset is a .txt file and a Sprite a .png file of that path; null where there is none.
        /// </summary>
        public static T Load<T>(string path) where T : class
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (typeof(T) == typeof(TextAsset) && File.Exists(file + ".txt"))
                return new TextAsset(File.ReadAllText(file + ".txt")) as T;
            if (typeof(T) == typeof(Sprite) && File.Exists(file + ".png"))
                return new Sprite { name = Path.GetFileName(path) } as T;
            return null;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> prefs = new Dictionary<string, string>();
        static string file;

        /// <summary>
        /// Reads the prefs from a key=value file, which Save writes back.
        /// </summary>
        public static void Load(string path)
        {
            file = path;
            prefs.Clear();
            if (!File.Exists(path))
                return;
            foreach (string line in File.ReadAllLines(path))
            {
                int split = line.IndexOf('=');
                if (split > 0)
                    prefs[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
            }
        }

        public static void Save()
        {
            if (file != null)
                File.WriteAllLines(file, prefs.Select(pref => pref.Key + "=" + pref.Value));
        }

        public static bool HasKey(string key) => prefs.ContainsKey(key);

        public static int GetInt(string key) =>
            prefs.TryGetValue(key, out string value) && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int number) ? number : 0;

        public static float GetFloat(string key) =>
            prefs.TryGetValue(key, out string value) && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float number) ? number : 0f;

        public static void SetInt(string key, int value) => prefs[key] = value.ToString(CultureInfo.InvariantCulture);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene that would now be shown; no scene is loaded.
        /// </summary>
        public static string shownScene { get; private set; }

        public static void LoadScene(string sceneName) => shownScene = sceneName;
    }
}
