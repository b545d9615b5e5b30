// Stand-in for the Unity engine (4.x API): time, input, screen, saved values, the application, logging,
// quality settings, layers and coroutine waits.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float fixedTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    public enum KeyCode { None, Escape, Home, Space }

    public static class Input
    {
        internal static bool pointerDown, pointerWasDown;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// Touch count mirrors the single pointer here, 1 while it is down, whereas Unity counts
        /// real touches and gives 0 for a mouse.
        /// </summary>
        public static int touchCount { get { return pointerDown ? 1 : 0; } }
        public static bool GetMouseButtonDown(int button) { return button == 0 && pointerDown && !pointerWasDown; }
        public static bool GetMouseButton(int button) { return button == 0 && pointerDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !pointerDown && pointerWasDown; }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !keysBefore.Contains(key); }
        /// <summary>
        /// An unknown key name gives false in this stub, unlike Unity, which throws an
        /// ArgumentException.
        /// </summary>
        public static bool GetKeyDown(string key) { return Enum.TryParse(key, true, out KeyCode k) && GetKeyDown(k); }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed size here, where Unity reports the real screen.
        /// </summary>
        public static int width = 800;
        public static int height = 480;
    }

    /// <summary>Saved values, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public enum RuntimePlatform { WindowsPlayer, Android, IPhonePlayer, WP8Player }

    public static class Application
    {
        internal static string pendingLevel;
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static string loadedLevelName { get; internal set; } = "";
        public static bool isLoadingLevel { get; internal set; }
        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadLevel(string name) { pendingLevel = name; }
        public static bool CanStreamedLevelBeLoaded(string name) { return Engine.Scenes.ContainsKey(name); }
        public static void Quit() { Engine.Quitted = true; Engine.Output("quit"); }
        /// <summary>
        /// The URL is only written out through Engine.Output, not opened as Unity does.
        /// </summary>
        public static void OpenURL(string url) { Engine.Output("open " + url); }
    }

    public class AsyncOperation { }

    public static class Debug
    {
        public static void Log(object message) { Engine.Output(message == null ? "Null" : message.ToString()); }
    }

    public static class Resources
    {
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }

    public static class SystemInfo
    {
        public static int systemMemorySize = 2048;
    }

    public static class QualitySettings
    {
        static int level = 3;
        public static void SetQualityLevel(int index) { level = index; }
        public static int GetQualityLevel() { return level; }
    }

    public static class LayerMask
    {
        /// <summary>The project's layers by number.</summary>
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "", "Enclos", "Animal", "Cadeaux" };
        public static int NameToLayer(string name) { return Array.IndexOf(names, name); }
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction { internal Engine.Routine routine; }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
