// Stand-in for the Unity engine: PlayerPrefs, kept in <persistentDataPath>/playerprefs.json
// ({"key":["i"|"f"|"s", "value"]}), loaded lazily, written through on every change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string[]> s_Values;
        static string s_File;
        static readonly object s_Lock = new object();

        static Dictionary<string, string[]> Values
        {
            get
            {
                string file = Application.persistentDataPath + "/playerprefs.json";
                if (s_Values == null || s_File != file)
                {
                    s_File = file;
                    s_Values = null;
                    if (File.Exists(file))
                    {
                        try { s_Values = JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(file)); }
                        catch (JsonException) { }
                    }
                    if (s_Values == null) s_Values = new Dictionary<string, string[]>();
                }
                return s_Values;
            }
        }

        internal static void DropCache() { lock (s_Lock) { s_Values = null; s_File = null; } }

        static void Set(string key, string type, string value)
        {
            // Each change is written to the file at once, unlike Unity, which keeps changes in
            // memory until Save is called or the application quits.
            lock (s_Lock) { Values[key] = new[] { type, value }; Write(); }
        }

        static string Get(string key, string type)
        {
            lock (s_Lock)
            {
                string[] v;
                return Values.TryGetValue(key, out v) && v.Length == 2 && v[0] == type ? v[1] : null;
            }
        }

        static void Write()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(s_File));
            File.WriteAllText(s_File, JsonSerializer.Serialize(s_Values));
        }

        public static void SetInt(string key, int value) { Set(key, "i", value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, "f", value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, "s", value ?? ""); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { var v = Get(key, "i"); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { var v = Get(key, "f"); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, "s") ?? defaultValue; }
        public static bool HasKey(string key) { lock (s_Lock) return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { lock (s_Lock) { if (Values.Remove(key)) Write(); } }
        public static void DeleteAll() { lock (s_Lock) { Values.Clear(); Write(); } }
        public static void Save() { lock (s_Lock) { var v = Values; Write(); } }
    }
}
