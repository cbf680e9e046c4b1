// Stand-in for the Unity engine: Application (folders, platform, quit, log events), Debug to the
// console, Time (simulated, advanced by EngineHost.Frame).
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, WindowsWebPlayer = 5,
        IPhonePlayer = 8, Android = 11, WebGLPlayer = 17
    }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    /// <summary>
    /// Unity's LogType also has Assert between Error and Warning, so Warning, Log and Exception are
    /// numbered one lower here than in Unity.
    /// </summary>
    public enum LogType { Error, Warning, Log, Exception }
    public enum SystemLanguage { English = 10, ChineseSimplified = 40 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        public static event Action quitting;
        public static event Action<bool> focusChanged;

        static string s_Root;
        /// <summary>The repository root: env MIRENOR_ROOT, else the first folder holding Mirenor.csproj above
        /// the binaries, above the working folder, or above this source file as it was compiled.</summary>
        public static string projectRoot
        {
            get
            {
                if (s_Root != null) return s_Root;
                var env = Environment.GetEnvironmentVariable("MIRENOR_ROOT");
                if (!string.IsNullOrEmpty(env)) return s_Root = Path.GetFullPath(env);
                foreach (var start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory(), Path.GetDirectoryName(SourceFile()) })
                    for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                        if (File.Exists(Path.Combine(d.FullName, "Mirenor.csproj"))) return s_Root = d.FullName;
                return s_Root = Directory.GetCurrentDirectory();
            }
        }
        static string SourceFile([System.Runtime.CompilerServices.CallerFilePath] string path = "") { return path; }
        public static string dataPath { get { return Path.Combine(projectRoot, "002_Mirenor").Replace('\\', '/'); } }
        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }
        internal static string resourcesPath { get { return dataPath + "/Resources"; } }
        public static string persistentDataPath
        {
            get
            {
                var p = Environment.GetEnvironmentVariable("MIRENOR_PERSISTENT");
                if (string.IsNullOrEmpty(p)) p = Path.Combine(Path.GetTempPath(), "mirenor-persistent");
                p = Path.GetFullPath(p).Replace('\\', '/').TrimEnd('/');
                Directory.CreateDirectory(p);
                return p;
            }
        }
        public static string temporaryCachePath
        {
            get { var p = persistentDataPath + "-cache"; Directory.CreateDirectory(p); return p; }
        }

        /// <summary>
        /// Always Android, whatever the host runs on, unlike Unity, which reports the running
        /// platform.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        /// <summary>
        /// These three have setters here, whereas in Unity internetReachability, version and
        /// systemLanguage are read-only.
        /// </summary>
        public static NetworkReachability internetReachability { get; set; }
        public static int targetFrameRate { get; set; }
        public static string version { get; set; }
        public static SystemLanguage systemLanguage { get; set; }

        static Application() { ResetApp(); }
        internal static void ResetApp()
        {
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            version = "1.0.0";
            systemLanguage = SystemLanguage.ChineseSimplified; targetFrameRate = -1;
            logMessageReceived = null; logMessageReceivedThreaded = null; quitting = null; focusChanged = null;
        }

        /// <summary>
        /// Unity ends the player here; this stub only logs, raises quitting and sets
        /// EngineHost.QuitRequested.
        /// </summary>
        public static void Quit() { Debug.Log("Application.Quit()"); var q = quitting; if (q != null) q(); EngineHost.QuitRequested = true; }

        internal static void Emit(string condition, string stack, LogType type)
        {
            var h = logMessageReceived; if (h != null) h(condition, stack, type);
            h = logMessageReceivedThreaded; if (h != null) h(condition, stack, type);
        }
    }

    public static class Debug
    {
        /// <summary>Stand-in switch: false keeps Debug.Log (not warnings/errors) off the console.</summary>
        public static bool logToConsole = Environment.GetEnvironmentVariable("MIRENOR_QUIET") == null;
        static readonly object s_Lock = new object();

        static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            lock (s_Lock)
            {
                if (logToConsole || type != LogType.Log)
                    Console.WriteLine(type == LogType.Log ? text : "[" + type + "] " + text);
                // Handlers always get an empty stack trace, where Unity can pass one.
                try { Application.Emit(text, "", type); }
                catch (Exception e) { Console.WriteLine("[Exception] in log handler: " + e); }
            }
        }

        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args)); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
    }

    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; }

        static Time() { ResetTime(); }
        internal static void ResetTime()
        {
            deltaTime = time = unscaledTime = realtimeSinceStartup = 0f;
            frameCount = 0; timeScale = 1f;
        }
        internal static void Advance(float dt)
        {
            frameCount++;
            deltaTime = dt * timeScale;
            time += deltaTime;
            unscaledTime += dt;
            // realtimeSinceStartup moves only with simulated frames and ignores timeScale, unlike
            // Unity's wall-clock value; deltaTime is not capped by a maximum as in Unity.
            realtimeSinceStartup += dt;
        }
    }
}
