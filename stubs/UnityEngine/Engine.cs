// Stand-in for the Unity engine (Time, Input, Screen, Application, Debug), written for this project.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime;
        public static float timeScale = 1;
    }

    public enum KeyCode { Space = 32, X = 120 }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly bool[] held = new bool[3], mDown = new bool[3], mUp = new bool[3];
        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return mDown[button]; }
        public static bool GetMouseButtonUp(int button) { return mUp[button]; }

        /// <summary>Host: the key is down during the next frame.</summary>
        public static void PressKey(KeyCode key) { down.Add(key); }
        /// <summary>Host: presses or releases a mouse button (down/up flags last one frame).</summary>
        public static void SetMouseButton(int button, bool pressed)
        {
            if (held[button] == pressed) return;
            held[button] = pressed;
            if (pressed) mDown[button] = true; else mUp[button] = true;
        }
        internal static void EndFrame() { down.Clear(); Array.Clear(mDown); Array.Clear(mUp); }
        internal static void Reset() { EndFrame(); Array.Clear(held); mousePosition = Vector3.zero; }
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        static string dataPath;
        /// <summary>From env GAME_DATA_PATH, else ./GameSaveData; settable by the host; created on read.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null) dataPath = Path.GetFullPath(Environment.GetEnvironmentVariable("GAME_DATA_PATH") ?? "GameSaveData");
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set { dataPath = value == null ? null : Path.GetFullPath(value); }
        }
        public static bool isPlaying { get { return true; } }
        /// <summary>NotReachable when env GAME_OFFLINE is 1 (the device's network off), else reachable; settable by a test.</summary>
        public static NetworkReachability internetReachability = DeviceReachability();
        public static NetworkReachability DeviceReachability()
        {
            return Environment.GetEnvironmentVariable("GAME_OFFLINE") == "1" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
        }
        public static void OpenURL(string url) { EngineHost.Print("[url] " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { EngineHost.Print(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { EngineHost.Print("[error] " + message); }
    }
}
