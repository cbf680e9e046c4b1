using System.Collections.Generic;

/// <summary>
/// Build flags and a few values shared across the app. The flags describe the shipped Android
/// build: no editor, no debug build, not the English edition.
/// </summary>
public static class GlobalData
{
    public static bool UNITY_EDITOR = false;
    public static bool DEBUG = false;
    public static bool UNITY_IOS = false;
    public static bool UNITY_ANDROID = true;
    public static bool VERSION_EN = false;

    /// <summary>
    /// True loads book bundles by their bare names from the local bundle folder instead of
    /// downloading them per book.
    /// </summary>
    public static bool LoadLocalAssets = false;

    /// <summary>
    /// App Store page of the app; the Android build has none.
    /// </summary>
    public static string AppStoreUrl = string.Empty;

    /// <summary>
    /// Last signed-in user id, kept when the session is cleared.
    /// </summary>
    public static int UID;

    /// <summary>
    /// (book id, goods id) of album icons cached on disk this run.
    /// </summary>
    public static Dictionary<KeyValuePair<int, int>, bool> AlumnIconItemCacheMark = new Dictionary<KeyValuePair<int, int>, bool>();

    /// <summary>
    /// The one base-address setting (environment variable MIRENOR_SERVER, e.g. http://127.0.0.1:18080):
    /// when set, every backend address is taken from it; when not, the code keeps the addresses it names.
    /// </summary>
    public static string ServerAddress = System.Environment.GetEnvironmentVariable("MIRENOR_SERVER");
}
