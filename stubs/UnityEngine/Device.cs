// Stand-in for the Unity engine: the device's input, time, screen and stored settings.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Stationary }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        /// <summary>The device's tilt, set by the host.</summary>
        public static Vector3 acceleration = new Vector3(0, 0, -1);
        public static int touchCount { get; internal set; }
        internal static Touch touch;

        public static Touch GetTouch(int index) => touch;

        /// <summary>The first button is held while a finger is down.</summary>
        public static bool GetMouseButton(int button) => button == 0 && Engine.Finger != null;
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
        public static float time => Engine.frame * deltaTime;
        public static float timeSinceLevelLoad => (Engine.frame - Engine.levelFrame) * deltaTime;
    }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }

    /// <summary>Settings kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    /// <summary>Stands for the device, which is not here: vibrating does nothing.</summary>
    public static class Handheld
    {
        public static void Vibrate()
        {
        }
    }
}
