// Stand-in for the engine's time, log, saved settings, screen, application and input: only what the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get { return Engine.frameTime; } }
    }

    // Written to standard error.
    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { Console.Error.WriteLine("warning: " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("error: " + message); }
        public static void DrawRay(Vector3 start, Vector3 dir) { Log("ray from " + start + " along " + dir); }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) { return values.TryGetValue(key, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
        public static bool showCursor = true;
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate) { Screen.width = width; Screen.height = height; }
    }

    public static class Application
    {
        public static bool isEditor { get { return false; } }
        // The level is loaded at the end of the frame.
        public static void LoadLevel(int index) { Engine.pendingLevel = index; }
        public static void Quit() { Engine.quit = true; }
    }

    public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

    public static class QualitySettings
    {
        public static QualityLevel currentLevel = QualityLevel.Good;
    }

    public static class Input
    {
        // Pixels from the bottom left.
        public static Vector3 mousePosition;
    }
}
