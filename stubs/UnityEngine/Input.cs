// Stands in for the Unity engine: keys, time, randomness, the log and the screen, plainly.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow, Alpha1, Alpha2, Alpha3, Alpha4 }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), wentDown = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => wentDown.Contains(key);
        public static bool GetKey(string name) => GetKey(Named(name));
        public static bool GetKeyDown(string name) => GetKeyDown(Named(name));

        /// <summary>
        /// Knows only space and escape, unlike Unity, which knows many more key names.
        /// </summary>
        static KeyCode Named(string name) =>
            name == "space" ? KeyCode.Space : name == "escape" ? KeyCode.Escape : throw new ArgumentException("Input Key named: " + name + " is unknown");

        /// <summary>
        /// Gives -1, 0 or 1 at once from the arrow keys, unlike Unity, which smooths keyboard axes.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Horizontal"
            ? (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0)
            : (GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.DownArrow) ? 1 : 0);

        // (start)
        public static void Press(KeyCode key)
        {
            held.Add(key);
            wentDown.Add(key);
        }

        // (start)
        public static void Release(KeyCode key) => held.Remove(key);

        internal static void EndFrame() => wentDown.Clear();

        internal static void Reset()
        {
            held.Clear();
            wentDown.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; } = Engine.fixedStep;
    }

    public static class Random
    {
        /// <summary>
        /// Starts from seed 0 so runs repeat, unlike Unity, which seeds randomly at startup.
        /// </summary>
        static System.Random generator = new System.Random(0);

        public static void InitState(int seed) => generator = new System.Random(seed);

        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);

        public static Vector3 onUnitSphere
        {
            get
            {
                double z = generator.NextDouble() * 2 - 1, angle = generator.NextDouble() * 2 * Math.PI, r = Math.Sqrt(1 - z * z);
                return new Vector3((float)(r * Math.Cos(angle)), (float)(r * Math.Sin(angle)), (float)z);
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }
}
