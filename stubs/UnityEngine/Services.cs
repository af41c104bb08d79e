// Stand-in for the game engine's device and runtime services (UnityEngine): time, log, application,
// input (set by the host), PlayerPrefs kept in memory, resources and the coroutine wait.
using System;
using System.Collections.Generic;
using System.Net;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime { get; internal set; }

        public static float timeSinceLevelLoad { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; }

        public static int loadedLevel { get; internal set; }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(int index) { Engine.pendingLevel = index; }

        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

        public static void Quit() { Console.WriteLine("Application quits"); }
    }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>
    /// Fingers and keys as the host sets them. A finger begins, stays until lifted, ends for one frame; as on a
    /// device, the mouse follows the first finger. A key is held for one frame.
    /// </summary>
    public static class Input
    {
        static readonly List<Touch> touches = new List<Touch>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static Vector3 lastMousePosition;

        public static Vector3 acceleration;

        public static int touchCount { get { return touches.Count; } }

        public static Touch GetTouch(int index) { return touches[index]; }

        public static Vector3 mousePosition { get { return touches.Count > 0 ? touches[0].position : lastMousePosition; } }

        public static bool GetMouseButton(int button) { return touches.Count > 0 && touches[0].phase != TouchPhase.Ended; }

        public static bool GetMouseButtonDown(int button) { return touches.Count > 0 && touches[0].phase == TouchPhase.Began; }

        public static bool GetMouseButtonUp(int button) { return touches.Count > 0 && touches[0].phase == TouchPhase.Ended; }

        public static bool GetKey(KeyCode key) { return keys.Contains(key); }

        public static void PutFinger(Vector2 position) { touches.Add(new Touch { position = position, phase = TouchPhase.Began }); }

        public static void LiftFingers()
        {
            for (int i = 0; i < touches.Count; i++)
            {
                touches[i] = new Touch { position = touches[i].position, phase = TouchPhase.Ended };
            }
        }

        public static void HoldKey(KeyCode key) { keys.Add(key); }

        internal static void EndFrame()
        {
            keys.Clear();
            if (touches.Count > 0)
            {
                lastMousePosition = touches[0].position;
            }
            touches.RemoveAll(t => t.phase == TouchPhase.Ended);
            for (int i = 0; i < touches.Count; i++)
            {
                touches[i] = new Touch { position = touches[i].position, phase = TouchPhase.Stationary };
            }
        }

        internal static void Clear()
        {
            touches.Clear();
            keys.Clear();
            acceleration = new Vector3();
        }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object value) ? (int)value : defaultValue;
        }

        public static void SetInt(string key, int value) { values[key] = value; }

        public static void SetString(string key, string value) { values[key] = value; }
    }

    public class WWW
    {
        /// <summary>Escapes as a URL form does: a space becomes '+'.</summary>
        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
    }

    public static class Resources
    {
        /// <summary>Art and sound are not shipped: every load gives a blank asset of the asked type.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
            asset.name = path;
            return asset;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        /// <summary>Counts scaled time, so it does not run out while Time.timeScale is 0.</summary>
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
