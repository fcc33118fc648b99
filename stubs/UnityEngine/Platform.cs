// Stand-in for the Unity engine (UnityEngine): device side — input (nothing pressed unless set), screen, system info, handheld and the Android Java bridge (never on Android here: calls do nothing).
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public struct Touch
    {
        internal int m_FingerId;
        internal Vector2 m_Position, m_PositionDelta;
        internal TouchPhase m_Phase;

        public int fingerId => m_FingerId;
        public Vector2 position => m_Position;
        public Vector2 deltaPosition => m_PositionDelta;
        public TouchPhase phase => m_Phase;
    }

    /// <summary>Input state. Nothing is pressed and no finger touches unless the host sets it through the internal setters.</summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> s_held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> s_down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> s_up = new HashSet<KeyCode>();
        internal static Touch[] s_touches = new Touch[0];
        internal static Vector3 s_mousePosition;

        public static bool GetKey(KeyCode key) => s_held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => s_down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => s_up.Contains(key);

        public static Vector3 mousePosition => s_mousePosition;

        /// <summary>No joystick is connected and every axis rests at 0.</summary>
        public static string[] GetJoystickNames() => new string[0];
        public static float GetAxis(string axisName) => 0f;

        public static int touchCount => s_touches.Length;
        public static Touch[] touches => (Touch[])s_touches.Clone();

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= s_touches.Length) throw new ArgumentException("Index out of bounds.");
            return s_touches[index];
        }

        /// <summary>Host side: press or release a key for the coming frame (down/up last one frame in Unity; the host clears them).</summary>
        internal static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed) { if (s_held.Add(key)) s_down.Add(key); }
            else if (s_held.Remove(key)) s_up.Add(key);
        }

        /// <summary>Host side: end of frame, the one-frame down/up flags go.</summary>
        internal static void EndFrame()
        {
            s_down.Clear();
            s_up.Clear();
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1280;
        public static int height { get; internal set; } = 720;
        public static int sleepTimeout { get; set; } = -2;
    }

    public static class SystemInfo
    {
        private static string s_id;

        /// <summary>A stable per-machine id: SHA-1 (hex) of the machine id file or, failing that, the machine name.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (s_id != null) return s_id;
                string seed = null;
                foreach (var path in new[] { "/etc/machine-id", "/var/lib/dbus/machine-id" })
                {
                    try { if (File.Exists(path)) { seed = File.ReadAllText(path).Trim(); break; } }
                    catch (IOException) { }
                    catch (UnauthorizedAccessException) { }
                }
                if (string.IsNullOrEmpty(seed)) seed = Environment.MachineName;
                var sb = new StringBuilder();
                foreach (byte b in SHA1.HashData(Encoding.UTF8.GetBytes(seed))) sb.Append(b.ToString("x2"));
                s_id = sb.ToString();
                return s_id;
            }
        }
    }

    public static class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) => false;
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
        public static void StartActivityIndicator() { }
        public static void StopActivityIndicator() { }
    }

    /// <summary>Java object on Android. Not on Android here: every call does nothing and returns default.</summary>
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }

        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) => default;
        public T GetStatic<T>(string fieldName) => default;
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
