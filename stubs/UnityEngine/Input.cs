// Stand-in for the Unity engine: Input (fed by EngineHost), Touch, Gyroscope, KeyCode, Screen, SystemInfo.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Input changes only at frame boundaries: fed events queue up, BeginFrame turns presses of
    /// keys not yet held into this frame's key-down set and applies releases. EndFrame clears
    /// key-down and queues the releases that PressKey asked for, so such a key is down for exactly
    /// one frame.
    /// </summary>
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Menu = 319, Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
    }

    public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
    public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }

    public struct Touch
    {
        public Vector2 position { get; set; }
    }

    public class Gyroscope
    {
        public bool enabled { get; set; }
        public Quaternion attitude { get; set; }
        public Vector3 gravity { get; set; }
        public Vector3 rotationRate { get; set; }
        public Gyroscope() { attitude = Quaternion.identity; gravity = new Vector3(0, -1, 0); }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>(), s_Down = new HashSet<KeyCode>();
        static readonly List<KeyValuePair<KeyCode, bool>> s_Pending = new List<KeyValuePair<KeyCode, bool>>();
        internal static readonly List<KeyCode> m_ReleaseNext = new List<KeyCode>();
        internal static Touch[] m_Touches = new Touch[0];
        static Gyroscope s_Gyro = new Gyroscope();

        public static Gyroscope gyro { get { return s_Gyro; } }
        public static Touch[] touches { get { return (Touch[])m_Touches.Clone(); } }
        public static int touchCount { get { return m_Touches.Length; } }

        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetMouseButtonDown(int b) { return GetKeyDown(KeyCode.Mouse0 + b); }

        internal static void Feed(KeyCode key, bool down) { s_Pending.Add(new KeyValuePair<KeyCode, bool>(key, down)); }

        internal static void BeginFrame()
        {
            foreach (var p in s_Pending)
            {
                if (p.Value && s_Held.Add(p.Key)) s_Down.Add(p.Key);
                if (!p.Value) s_Held.Remove(p.Key);
            }
            s_Pending.Clear();
        }

        internal static void EndFrame()
        {
            s_Down.Clear();
            foreach (var k in m_ReleaseNext) Feed(k, false);
            m_ReleaseNext.Clear();
        }

        internal static void ResetInput()
        {
            s_Held.Clear(); s_Down.Clear(); s_Pending.Clear(); m_ReleaseNext.Clear();
            m_Touches = new Touch[0];
            s_Gyro = new Gyroscope();
        }
    }

    public static class Screen
    {
        public static int width { get; set; }
        public static int height { get; set; }
        static ScreenOrientation s_Orientation;
        /// <summary>Setting a landscape (portrait) orientation swaps width and height when they are the other way round;
        /// under AutoRotation it reads the way the screen faces now, as on a device.</summary>
        public static ScreenOrientation orientation
        {
            get { return s_Orientation != ScreenOrientation.AutoRotation ? s_Orientation : width > height ? ScreenOrientation.LandscapeLeft : ScreenOrientation.Portrait; }
            set
            {
                s_Orientation = value;
                bool landscape = value == ScreenOrientation.LandscapeLeft || value == ScreenOrientation.LandscapeRight;
                bool portrait = value == ScreenOrientation.Portrait || value == ScreenOrientation.PortraitUpsideDown;
                if (landscape && width < height || portrait && width > height) { int w = width; width = height; height = w; }
            }
        }
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
        static Screen() { ResetScreen(); }
        internal static void ResetScreen() { width = 1080; height = 1920; s_Orientation = ScreenOrientation.Portrait; }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return "mirenor-standin-device-0001"; } }
        public static string deviceName { get { return "StandInDevice"; } }
        public static string deviceModel { get { return "StandIn Model"; } }
        /// <summary>
        /// Fixed values, unlike Unity, which reports the real device.
        /// </summary>
        public static bool supportsGyroscope { get { return true; } }
    }
}
