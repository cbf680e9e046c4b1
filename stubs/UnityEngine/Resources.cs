// Stand-in for the Unity engine: Resources, AssetBundle, AssetBundleManifest.
//
// Resources folder: <repo>/002_Mirenor/Resources. Resources.Load("a/b") takes the file a/b.<ext>:
//   .txt .json .bytes .xml .csv .lua (any unknown ext) -> TextAsset; .png .jpg .jpeg -> Texture2D
//   (or Sprite when asked); .wav .mp3 .ogg -> AudioClip; a/b.prefab.json -> GameObject (prefab).
//
// Prefab description (<path>.prefab.json, also an AssetBundle entry <name>.prefab.json):
//   { "name": "LockScreen",                 (default: the file name)
//     "active": true,                       (default true)
//     "layer": 5, "tag": "Untagged",        (optional)
//     "position": [x,y,z], "rotation": [ex,ey,ez], "scale": [x,y,z],   (local, optional)
//     "components": [ "UnityEngine.UI.Text",
//                     { "type": "UnityEngine.UI.Text", "fields": { "text": "OK" } } ],
//     "children": [ { ...same shape... } ] }
//   Component type names are full names (or plain names) resolved across the loaded assemblies.
//   "fields" sets fields/properties by name (also m_<name>): strings, numbers, bools, enums (name
//   or number), [x,y(,z(,w))] for Vector2/3/4, Quaternion (Euler) and Color, and references:
//   "@a/b" is the object at path a/b under the prefab root ("@" the root itself), given as the
//   field's type (GameObject, Transform or a component on it); an array of them for array fields.
//   A prefab asset is an inactive template: no callbacks run on it, Find does not see it;
//   Instantiate makes the live copy.
//
// AssetBundle file: a zip; each entry is one asset, named by its file name without extension
// (case-insensitive). A GameObject asset (any entry but an image or a sound, asked as GameObject;
// .prefab entries by default) is a blank placeholder, or is built from <name>.prefab.json.
//
// AssetBundleManifest: the asset "AssetBundleManifest" (e.g. entry AssetBundleManifest.txt in the
// platform bundle "Android"): one line per bundle, `name` or `name: dep1 dep2` (direct deps,
// space-separated), optionally followed by ` # <32 hex hash>` (not read); blank lines and lines
// starting with '#' are skipped. GetAllDependencies follows deps recursively.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{

    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
        static readonly string[] s_Image = { ".png", ".jpg", ".jpeg" };
        static readonly string[] s_Audio = { ".wav", ".mp3", ".ogg" };

        internal static void DropCache() { s_Cache.Clear(); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path)) return null;
            string key = path + "|" + systemTypeInstance.FullName;
            Object cached;
            if (s_Cache.TryGetValue(key, out cached) && cached != null) return cached;
            var full = Path.Combine(Application.resourcesPath, path);
            var dir = Path.GetDirectoryName(full);
            var file = Path.GetFileName(full);
            if (!Directory.Exists(dir)) return null;
            foreach (var f in Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal))
            {
                var n = Path.GetFileName(f);
                string assetName = AssetName(n);
                if (!string.Equals(assetName, file, StringComparison.OrdinalIgnoreCase)) continue;
                var asset = MakeAsset(assetName, n, () => File.ReadAllBytes(f), systemTypeInstance);
                if (asset != null) { s_Cache[key] = asset; return asset; }
            }
            return null;
        }

        /// <summary>
        /// Nothing is unloaded here and the returned operation is already complete, unlike Unity,
        /// which frees unreferenced assets asynchronously.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Complete(); return op; }

        internal static string AssetName(string fileName)
        {
            if (fileName.EndsWith(".prefab.json", StringComparison.OrdinalIgnoreCase)) return fileName.Substring(0, fileName.Length - 12);
            return Path.GetFileNameWithoutExtension(fileName);
        }

        /// <summary>Turns one file (Resources or bundle entry) into an asset of the asked type; null if it cannot be one.</summary>
        internal static Object MakeAsset(string name, string fileName, Func<byte[]> read, Type type)
        {
            var ext = fileName.EndsWith(".prefab.json", StringComparison.OrdinalIgnoreCase) ? ".prefab.json" : Path.GetExtension(fileName).ToLowerInvariant();
            bool prefab = ext == ".prefab.json" || ext == ".prefab";
            bool image = s_Image.Contains(ext), audio = s_Audio.Contains(ext);
            if (type == typeof(Object))
                type = prefab ? typeof(GameObject) : image ? typeof(Texture2D) : audio ? typeof(AudioClip) : typeof(TextAsset);
            Object o = null;
            if (type == typeof(GameObject))
            {
                if (image || audio) return null;
                o = ext == ".prefab.json" ? BuildPrefab(Encoding.UTF8.GetString(read()), name) : Placeholder(name);
            }
            else if (type == typeof(TextAsset)) { if (image || audio || prefab) return null; o = new TextAsset(name, read()); }
            else if (type.IsAssignableFrom(typeof(Texture2D)) && !(type == typeof(Object))) { if (!image) return null; var t = new Texture2D(2, 2); t.LoadImage(read()); o = t; }
            else if (type == typeof(Sprite))
            {
                if (!image) return null;
                // Any image becomes a Sprite covering the whole texture with a centered pivot;
                // unlike Unity, which gives a Sprite only for a texture imported as one, with that
                // import's rect and pivot, no import settings are consulted.
                var t = new Texture2D(2, 2); t.LoadImage(read()); t.name = name;
                o = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
            }
            else if (type == typeof(AudioClip)) { if (!audio) return null; o = AudioClip.FromBytes(name, read()); }
            else if (type == typeof(AssetBundleManifest)) { if (image || audio || prefab) return null; o = new AssetBundleManifest(Encoding.UTF8.GetString(read())); }
            else if (type == typeof(Material)) { o = new Material(Shader.Find("Standard")); }
            else if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract)
            {
                if (image || audio || prefab) return null;
                var so = ScriptableObject.CreateInstance(type);
                var text = Encoding.UTF8.GetString(read()).Trim();
                if (text.StartsWith("{")) JsonUtility.FromJsonOverwrite(text, so);
                o = so;
            }
            else return null;
            o.name = name;
            return o;
        }

        internal static GameObject Placeholder(string name)
        {
            var go = new GameObject(name);
            go.MarkAsset();
            return go;
        }

        // ---- prefab descriptions ----
        public static GameObject BuildPrefab(string json, string defaultName)
        {
            using (var doc = JsonDocument.Parse(json, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
            {
                var fields = new List<KeyValuePair<Component, JsonProperty>>();
                var go = BuildNode(doc.RootElement, defaultName, null, fields);
                foreach (var f in fields) SetMember(f.Key, f.Value.Name, f.Value.Value, go.transform);
                go.MarkAsset();
                return go;
            }
        }

        static GameObject BuildNode(JsonElement e, string defaultName, Transform parent, List<KeyValuePair<Component, JsonProperty>> deferred)
        {
            JsonElement v;
            var go = new GameObject(e.TryGetProperty("name", out v) ? v.GetString() : defaultName);
            bool active = !e.TryGetProperty("active", out v) || v.GetBoolean();
            go.m_ActiveSelf = false;
            if (parent != null) go.transform.SetParent(parent, false);
            if (e.TryGetProperty("layer", out v)) go.layer = v.GetInt32();
            if (e.TryGetProperty("tag", out v)) go.tag = v.GetString();
            if (e.TryGetProperty("components", out v))
                foreach (var c in v.EnumerateArray())
                {
                    string typeName = c.ValueKind == JsonValueKind.String ? c.GetString() : c.GetProperty("type").GetString();
                    var t = FindType(typeName);
                    if (t == null || !typeof(Component).IsAssignableFrom(t)) { Debug.LogError("Prefab " + go.name + ": unknown component type " + typeName); continue; }
                    var comp = go.GetComponent(t) is Transform ? go.transform : go.AddComponent(t);
                    JsonElement fields;
                    if (c.ValueKind == JsonValueKind.Object && c.TryGetProperty("fields", out fields))
                        foreach (var p in fields.EnumerateObject()) deferred.Add(new KeyValuePair<Component, JsonProperty>(comp, p));
                }
            var tr = go.transform;
            if (e.TryGetProperty("position", out v)) tr.localPosition = (Vector3)ToValue(v, typeof(Vector3), null);
            if (e.TryGetProperty("rotation", out v)) tr.localRotation = (Quaternion)ToValue(v, typeof(Quaternion), null);
            if (e.TryGetProperty("scale", out v)) tr.localScale = (Vector3)ToValue(v, typeof(Vector3), null);
            if (e.TryGetProperty("children", out v))
                foreach (var ch in v.EnumerateArray()) BuildNode(ch, "GameObject", go.transform, deferred);
            go.m_ActiveSelf = active;
            return go;
        }

        static void SetMember(object target, string name, JsonElement value, Transform root)
        {
            const BindingFlags F = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, F | BindingFlags.DeclaredOnly) ?? t.GetField("m_" + name, F | BindingFlags.DeclaredOnly);
                if (f != null) { f.SetValue(target, ToValue(value, f.FieldType, root)); return; }
                var p = t.GetProperty(name, F | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite) { p.SetValue(target, ToValue(value, p.PropertyType, root)); return; }
            }
            Debug.LogWarning("Prefab: no member " + name + " on " + target.GetType().Name);
        }

        static object ToValue(JsonElement v, Type t, Transform root)
        {
            if (v.ValueKind == JsonValueKind.String && v.GetString().StartsWith("@") && typeof(Object).IsAssignableFrom(t))
            {
                var tr = v.GetString().Length == 1 ? root : root.Find(v.GetString().Substring(1));
                if (tr == null) { Debug.LogError("Prefab " + root.name + ": no object at " + v.GetString()); return null; }
                return t == typeof(GameObject) ? (object)tr.gameObject : tr.GetComponent(t);
            }
            if (t.IsArray && v.ValueKind == JsonValueKind.Array && typeof(Object).IsAssignableFrom(t.GetElementType()))
            {
                var items = v.EnumerateArray().ToArray();
                var arr = Array.CreateInstance(t.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++) arr.SetValue(ToValue(items[i], t.GetElementType(), root), i);
                return arr;
            }
            if (t == typeof(string)) return v.ValueKind == JsonValueKind.Null ? null : v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            if (t.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString(), true) : Enum.ToObject(t, v.GetInt64());
            if (t == typeof(bool)) return v.GetBoolean();
            if (t.IsPrimitive) return Convert.ChangeType(v.GetDouble(), t);
            if (v.ValueKind == JsonValueKind.Array && (t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Vector4) || t == typeof(Quaternion) || t == typeof(Color)))
            {
                var a = v.EnumerateArray().Select(x => (float)x.GetDouble()).ToArray();
                Func<int, float> at = i => i < a.Length ? a[i] : (t == typeof(Color) && i == 3 ? 1f : 0f);
                if (t == typeof(Vector2)) return new Vector2(at(0), at(1));
                if (t == typeof(Vector3)) return new Vector3(at(0), at(1), at(2));
                if (t == typeof(Vector4)) return new Vector4(at(0), at(1), at(2), at(3));
                if (t == typeof(Quaternion)) return Quaternion.Euler(at(0), at(1), at(2));
                return new Color(at(0), at(1), at(2), at(3));
            }
            return JsonUtility.FromJson(v.GetRawText(), t);
        }

        /// <summary>Finds a type by full name (or plain name) in the loaded assemblies.</summary>
        internal static Type FindType(string name)
        {
            Type t;
            lock (s_Types)
            {
                if (s_Types.TryGetValue(name, out t)) return t;
                var all = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException ex) { return ex.Types.Where(x => x != null).ToArray(); } });
                var arr = all.ToArray();
                t = arr.FirstOrDefault(x => x.FullName == name) ?? arr.FirstOrDefault(x => x.Name == name && typeof(Object).IsAssignableFrom(x));
                s_Types[name] = t;
                return t;
            }
        }
    }

    public class AssetBundle : Object
    {
        static readonly List<AssetBundle> s_Loaded = new List<AssetBundle>();
        readonly Dictionary<string, byte[]> m_Entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        readonly List<string> m_Paths = new List<string>();
        readonly Dictionary<string, Object> m_Assets = new Dictionary<string, Object>();
        string m_File;

        AssetBundle() { }

        public static AssetBundle LoadFromFile(string path) { return LoadFromFile(path, 0u, 0ul); }
        /// <summary>
        /// crc and offset are ignored and the whole file is read as a zip, unlike Unity, which
        /// checks a nonzero CRC and starts reading at the given byte offset.
        /// </summary>
        public static AssetBundle LoadFromFile(string path, uint crc, ulong offset)
        {
            var local = path == null ? null : HttpCore.LocalPath(path);
            if (local == null || !File.Exists(local)) { Debug.LogError("Unable to open archive file: " + path); return null; }
            var full = Path.GetFullPath(local);
            lock (s_Loaded)
            {
                if (s_Loaded.Any(b => b.m_File == full && !b.m_Destroyed))
                {
                    Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                    return null;
                }
            }
            var b2 = Open(File.ReadAllBytes(local), Path.GetFileName(local));
            if (b2 == null) { Debug.LogError("Failed to read data for the AssetBundle '" + path + "'."); return null; }
            b2.m_File = full;
            return b2;
        }
        public static AssetBundle LoadFromMemory(byte[] binary) { return LoadFromMemory(binary, 0u); }
        /// <summary>
        /// crc is ignored here, unlike Unity, which checks the data against a nonzero CRC before
        /// loading.
        /// </summary>
        public static AssetBundle LoadFromMemory(byte[] binary, uint crc)
        {
            var b = binary == null ? null : Open(binary, "");
            if (b == null) Debug.LogError("Failed to read data for the AssetBundle.");
            return b;
        }

        internal static void UnloadAll() { AssetBundle[] all; lock (s_Loaded) all = s_Loaded.ToArray(); foreach (var b in all) b.Unload(false); }

        static AssetBundle Open(byte[] data, string name)
        {
            try
            {
                var b = new AssetBundle { m_Name = name };
                using (var zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
                    foreach (var e in zip.Entries)
                    {
                        if (e.FullName.EndsWith("/")) continue;
                        var ms = new MemoryStream();
                        using (var s = e.Open()) s.CopyTo(ms);
                        b.m_Entries[e.FullName] = ms.ToArray();
                        b.m_Paths.Add(e.FullName);
                    }
                lock (s_Loaded) s_Loaded.Add(b);
                return b;
            }
            catch (InvalidDataException) { return null; }
        }

        string EntryFor(string name)
        {
            if (name == null) return null;
            if (m_Entries.ContainsKey(name)) return name;
            var want = Resources.AssetName(Path.GetFileName(name.Replace('\\', '/')));
            return m_Paths.FirstOrDefault(p => string.Equals(Resources.AssetName(Path.GetFileName(p)), want, StringComparison.OrdinalIgnoreCase));
        }

        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }
        public Object LoadAsset(string name, Type type)
        {
            if (m_Destroyed) return null;
            var entry = EntryFor(name);
            if (entry == null) return null;
            string key = entry + "|" + type.FullName;
            Object o;
            if (m_Assets.TryGetValue(key, out o) && o != null) return o;
            var data = m_Entries[entry];
            o = Resources.MakeAsset(Resources.AssetName(Path.GetFileName(entry)), Path.GetFileName(entry), () => data, type);
            if (o != null) m_Assets[key] = o;
            return o;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (var o in m_Assets.Values) DestroyNow(o);
            m_Assets.Clear();
            m_Destroyed = true;
            lock (s_Loaded) s_Loaded.Remove(this);
        }
    }

    public class AssetBundleManifest : Object
    {
        readonly Dictionary<string, string[]> m_Deps = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);

        internal AssetBundleManifest(string text)
        {
            foreach (var raw in text.Split('\n'))
            {
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                int h = line.IndexOf('#');
                if (h >= 0) line = line.Substring(0, h).Trim();
                int colon = line.IndexOf(':');
                var name = (colon >= 0 ? line.Substring(0, colon) : line).Trim();
                var deps = colon >= 0 ? line.Substring(colon + 1).Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries) : new string[0];
                m_Deps[name] = deps;
            }
        }

        public string[] GetDirectDependencies(string assetBundleName)
        {
            string[] d;
            return m_Deps.TryGetValue(assetBundleName ?? "", out d) ? (string[])d.Clone() : new string[0];
        }
        public string[] GetAllDependencies(string assetBundleName)
        {
            var result = new List<string>();
            var stack = new Stack<string>(GetDirectDependencies(assetBundleName).Reverse());
            while (stack.Count > 0)
            {
                var n = stack.Pop();
                if (string.Equals(n, assetBundleName, StringComparison.OrdinalIgnoreCase) || result.Contains(n, StringComparer.OrdinalIgnoreCase)) continue;
                result.Add(n);
                foreach (var d in GetDirectDependencies(n).Reverse()) stack.Push(d);
            }
            return result.ToArray();
        }
    }
}
