// Stand-in for the Unity engine's runtime services (UnityEngine): not Unity. Time, logging, quitting,
// PlayerPrefs kept in a file, registered resources, input given by the host, the orthographic
// camera, the screen, the immediate-mode GUI labels and the platform's games service (Social).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    public static class Debug
    {
        /// <summary>Every error logged, so that the host and the tests can read them.</summary>
        public static List<string> errors = new List<string>();
        public static void Log(object message) { Console.WriteLine("[log] " + message); }
        public static void LogError(object message)
        {
            errors.Add(message + "");
            Console.WriteLine("[error] " + message);
        }
    }

    public static class Application
    {
        /// <summary>The host ends; the scene's behaviours get OnApplicationQuit.</summary>
        public static void Quit() { Engine.Quit(); }
    }

    /// <summary>Kept in a JSON file: the path in UNITY_PLAYERPREFS, else playerprefs.json in the current folder.</summary>
    public static class PlayerPrefs
    {
        static string path = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "playerprefs.json";
        static Dictionary<string, string> values = Read();

        static Dictionary<string, string> Read()
        {
            try { return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)); }
            catch (Exception) { return new Dictionary<string, string>(); }
        }

        static void Set(string key, string value) { values[key] = value; Save(); }
        static string Get(string key) { return values.TryGetValue(key, out string v) ? v : null; }

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static string GetString(string key) { return Get(key) ?? ""; }
        public static void DeleteKey(string key) { values.Remove(key); Save(); }
        public static void Save() { File.WriteAllText(path, JsonSerializer.Serialize(values)); }
    }

    public static class Resources
    {
        static Dictionary<string, Object> assets = new Dictionary<string, Object>();
        /// <summary>The host registers the assets that Load finds.</summary>
        public static void Register(string path, Object asset) { assets[path] = asset; }
        public static Object Load(string path, Type type)
        {
            return assets.TryGetValue(path, out Object asset) && type.IsInstanceOfType(asset) ? asset : null;
        }
    }

    public enum KeyCode { None, R }

    public static class Input
    {
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        /// <summary>The pointer in screen pixels; the host sets it.</summary>
        public static Vector3 mousePosition { get; set; }
        /// <summary>The host presses a key; GetKeyDown answers true during the next frame.</summary>
        public static void PressKey(KeyCode key) { keysDown.Add(key); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        float aspectSet = -1;

        /// <summary>The camera of the object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }
        public float aspect
        {
            get { return aspectSet > 0 ? aspectSet : (float)pixelWidth / pixelHeight; }
            set { aspectSet = value; }
        }
        public void ResetAspect() { aspectSet = -1; }

        /// <summary>Screen pixels to world units for an orthographic camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / pixelWidth - 0.5f) * 2 * orthographicSize * aspect,
                c.y + (p.y / pixelHeight - 0.5f) * 2 * orthographicSize, c.z + p.z);
        }
    }

    public enum TextAnchor { UpperLeft }

    public class GUIStyleState { public Color textColor; }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>The labels drawn in the last frame, so that the host can print them.</summary>
        public static List<string> labels = new List<string>();
        public static void Label(Rect position, string text, GUIStyle style) { labels.Add(text); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    /// <summary>
    /// The platform's games service, a sign-in service: the player signs in at once, and what is
    /// reported is kept here and answered with success.
    /// </summary>
    public static class Social
    {
        /// <summary>Progress reported, by achievement id.</summary>
        public static Dictionary<string, double> progress = new Dictionary<string, double>();
        /// <summary>Scores reported, by leaderboard id.</summary>
        public static Dictionary<string, long> scores = new Dictionary<string, long>();
        public static SocialPlatforms.LocalUser localUser { get; } = new SocialPlatforms.LocalUser();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Social.progress[achievementID] = progress;
            callback(true);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = score;
            callback(true);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public class LocalUser
    {
        public bool authenticated { get; private set; }
        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }
}
