// Stand-in for the Unity engine's static services (a host program, not rebuilt here): time, input,
// random numbers, the log, quitting and PlayerPrefs kept in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// This is a fixed step taken from targetFrameRate (1/60 when it is unset), not the
        /// measured frame time that Unity gives.
        /// </summary>
        public static float deltaTime => Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 60;
    }

    public static class Application
    {
        internal static bool quit;

        public static int targetFrameRate { get; set; } = -1;

        public static void Quit()
        {
            quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Random
    {
        internal static System.Random source = new System.Random();

        /// <summary>Both ends included.</summary>
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)source.NextDouble() * (maxInclusive - minInclusive);
        }

        /// <summary>The maximum is excluded.</summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return source.Next(minInclusive, maxExclusive);
        }
    }

    public enum KeyCode
    {
        A, D, E, I, J, L, R, S, W,
        Backspace, Escape, LeftControl, LeftShift, RightShift, Return, Space,
        Mouse0, Mouse1,
    }

    /// <summary>Keys held this frame and the last one, as the host part sets them.</summary>
    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> before = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKey(string name) => Enum.TryParse(name, true, out KeyCode key) && GetKey(key);

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);

        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);

        public static float GetAxis(string axisName)
        {
            // There is no smoothing and no arrow keys: any name but Horizontal reads S and W, and
            // the value jumps straight to -1, 0 or 1, where Unity eases toward it using the axis
            // settings.
            var (minus, plus) = axisName == "Horizontal" ? (KeyCode.A, KeyCode.D) : (KeyCode.S, KeyCode.W);
            return (GetKey(plus) ? 1 : 0) - (GetKey(minus) ? 1 : 0);
        }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0;

        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";

        public static void SetFloat(string key, float value) => values[key] = value;

        public static void SetString(string key, string value) => values[key] = value;

        public static void DeleteAll() => values.Clear();
    }
}
