// Stand-in for the Unity engine: JsonUtility. Serializes what Unity's serializer does: public
// fields and [SerializeField] private ones (not static, const, readonly or [NonSerialized]) of
// primitives, strings, enums (as numbers), arrays and List<T>, nested [Serializable] classes and
// structs, and the engine's vector/colour/rect structs. Properties and dictionaries are skipped.
// Reading is lenient with numbers given as strings and strings given as numbers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        public static string ToJson(object obj) { return ToJson(obj, false); }
        public static string ToJson(object obj, bool prettyPrint)
        {
            // Any object is written here, engine components included, whereas Unity throws an
            // ArgumentException for an engine-type object that is neither a MonoBehaviour nor a
            // ScriptableObject.
            if (obj == null) return "";
            var ms = new MemoryStream();
            using (var w = new Utf8JsonWriter(ms, new JsonWriterOptions { Indented = prettyPrint, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                WriteObject(w, obj, obj.GetType());
            return Encoding.UTF8.GetString(ms.ToArray());
        }

        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            if (typeof(Object).IsAssignableFrom(type))
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            var target = NewInstance(type);
            return Overwrite(json, target);
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json)) return;
            if (objectToOverwrite == null) throw new ArgumentNullException("objectToOverwrite");
            // Any non-null target is overwritten here, whereas Unity, outside the Editor, throws
            // an ArgumentException when the target is an engine object other than a MonoBehaviour
            // or a ScriptableObject.
            Overwrite(json, objectToOverwrite);
        }

        static object Overwrite(string json, object target)
        {
            JsonDocument doc;
            try { doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true }); }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
            using (doc)
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object) throw new ArgumentException("JSON must represent an object type.");
                return ReadInto(doc.RootElement, target);
            }
        }

        /// <summary>A new instance through the parameterless constructor, or an uninitialised one when there is none.</summary>
        internal static object NewInstance(Type t)
        {
            return t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
        }

        internal static FieldInfo[] Fields(Type type)
        {
            FieldInfo[] fields;
            lock (s_Fields)
            {
                if (s_Fields.TryGetValue(type, out fields)) return fields;
                var chain = new List<Type>();
                for (var t = type; t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Object); t = t.BaseType) chain.Insert(0, t);
                fields = chain.SelectMany(t => t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    .Where(f => !f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Supported(f.FieldType))
                    .ToArray();
                s_Fields[type] = fields;
                return fields;
            }
        }

        static bool IsEngineStruct(Type t)
        {
            return t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Vector4) || t == typeof(Quaternion) || t == typeof(Color) || t == typeof(Color32) || t == typeof(Rect);
        }

        static Type ElementType(Type t)
        {
            if (t.IsArray && t.GetArrayRank() == 1) return t.GetElementType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return t.GetGenericArguments()[0];
            return null;
        }

        static bool Supported(Type t)
        {
            if (t.IsPrimitive || t == typeof(string) || t.IsEnum || t == typeof(decimal) || IsEngineStruct(t)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return false;
            var el = ElementType(t);
            if (el != null) return ElementType(el) == null && Supported(el);
            if (t.IsGenericType || t.IsAbstract || t.IsInterface || t == typeof(object)) return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        // ---- writing ----
        static void WriteObject(Utf8JsonWriter w, object obj, Type type)
        {
            w.WriteStartObject();
            if (IsEngineStruct(type))
            {
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    w.WritePropertyName(f.Name);
                    WriteValue(w, f.GetValue(obj), f.FieldType);
                }
            }
            else
                foreach (var f in Fields(type))
                {
                    w.WritePropertyName(f.Name);
                    WriteValue(w, obj == null ? null : f.GetValue(obj), f.FieldType);
                }
            w.WriteEndObject();
        }

        static void WriteValue(Utf8JsonWriter w, object v, Type t)
        {
            if (t == typeof(string)) { w.WriteStringValue((string)v ?? ""); return; }
            if (t == typeof(bool)) { w.WriteBooleanValue((bool)v); return; }
            if (t == typeof(float)) { w.WriteNumberValue((float)v); return; }
            if (t == typeof(double)) { w.WriteNumberValue((double)v); return; }
            if (t == typeof(decimal)) { w.WriteNumberValue((decimal)v); return; }
            if (t == typeof(char)) { w.WriteNumberValue((int)(char)v); return; }
            if (t == typeof(ulong)) { w.WriteNumberValue((ulong)v); return; }
            if (t.IsEnum) { w.WriteNumberValue(Convert.ToInt64(v)); return; }
            if (t.IsPrimitive) { w.WriteNumberValue(Convert.ToInt64(v)); return; }
            var el = ElementType(t);
            if (el != null)
            {
                w.WriteStartArray();
                if (v != null) foreach (var item in (IEnumerable)v) WriteValue(w, item, el);
                w.WriteEndArray();
                return;
            }
            if (v == null && !t.IsValueType) v = NewInstance(t);
            WriteObject(w, v, t);
        }

        // ---- reading ----
        static object ReadInto(JsonElement e, object target)
        {
            var type = target.GetType();
            var fields = IsEngineStruct(type) ? type.GetFields(BindingFlags.Instance | BindingFlags.Public) : Fields(type);
            foreach (var p in e.EnumerateObject())
            {
                var f = fields.FirstOrDefault(x => x.Name == p.Name);
                if (f == null) continue;
                var cur = f.GetValue(target);
                f.SetValue(target, ReadValue(p.Value, f.FieldType, cur));
            }
            return target;
        }

        static object ReadValue(JsonElement e, Type t, object current)
        {
            try
            {
                if (t == typeof(string))
                    return e.ValueKind == JsonValueKind.String ? e.GetString() : e.ValueKind == JsonValueKind.Null ? "" : e.GetRawText();
                if (t == typeof(bool))
                    return e.ValueKind == JsonValueKind.True || e.ValueKind == JsonValueKind.False ? e.GetBoolean()
                        : e.ValueKind == JsonValueKind.Number ? e.GetDouble() != 0 : e.ValueKind == JsonValueKind.String ? bool.Parse(e.GetString()) : current;
                if (t.IsEnum || t.IsPrimitive || t == typeof(decimal))
                {
                    double d;
                    if (e.ValueKind == JsonValueKind.Number) d = e.GetDouble();
                    else if (e.ValueKind == JsonValueKind.String && double.TryParse(e.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture, out d)) { }
                    else if (e.ValueKind == JsonValueKind.String && t.IsEnum) return Enum.Parse(t, e.GetString(), true);
                    else return current;
                    if (t.IsEnum) return Enum.ToObject(t, (long)d);
                    if (t == typeof(long) && e.ValueKind == JsonValueKind.Number && e.TryGetInt64(out var l)) return l;
                    if (t == typeof(ulong) && e.ValueKind == JsonValueKind.Number && e.TryGetUInt64(out var ul)) return ul;
                    if (t == typeof(float) || t == typeof(double) || t == typeof(decimal)) return Convert.ChangeType(d, t, CultureInfo.InvariantCulture);
                    return Convert.ChangeType(Math.Truncate(d), t, CultureInfo.InvariantCulture);
                }
                var el = ElementType(t);
                if (el != null)
                {
                    if (e.ValueKind != JsonValueKind.Array) return e.ValueKind == JsonValueKind.Null ? current : current;
                    var items = e.EnumerateArray().Select(x => ReadValue(x, el, el.IsValueType ? Activator.CreateInstance(el) : null)).ToList();
                    if (t.IsArray)
                    {
                        var arr = Array.CreateInstance(el, items.Count);
                        for (int i = 0; i < items.Count; i++) arr.SetValue(items[i], i);
                        return arr;
                    }
                    var list = (IList)Activator.CreateInstance(t);
                    foreach (var it in items) list.Add(it);
                    return list;
                }
                if (e.ValueKind != JsonValueKind.Object) return current;
                var target = current ?? NewInstance(t);
                return ReadInto(e, target);
            }
            catch (FormatException) { return current; }
            catch (OverflowException) { return current; }
        }
    }
}
