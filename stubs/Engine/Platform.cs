// Stand-in for Unity's Debug, PlayerPrefs, JsonUtility, Input, Application, Handheld and the
// Android Java bridge classes. PlayerPrefs persist to one file in the working folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public class Logger
    {
        public void Log(string tag, object message) => Debug.Write(tag + ": " + message);
        public void Log(object message) => Debug.Write("" + message);
    }

    public static class Debug
    {
        /// <summary>Where the log goes; standard output unless set.</summary>
        public static Action<string> Output = s => Console.WriteLine(s);
        public static readonly Logger unityLogger = new Logger();
        internal static void Write(string s) => Output?.Invoke(s);
        public static void Log(object o) => Write("" + o);
        public static void LogWarning(object o) => Write("Warning: " + o);
        public static void LogError(object o) => Write("Error: " + o);
    }

    public static class PlayerPrefs
    {
        /// <summary>The file the values persist to.</summary>
        public static string FilePath = Path.Combine(Directory.GetCurrentDirectory(), "playerprefs.json");
        static Dictionary<string, JsonElement> values;
        static string loadedFrom;

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, JsonElement>();
                }
                return values;
            }
        }
        static void Put(string key, object v)
        {
            Values[key] = JsonSerializer.SerializeToElement(v);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }
        public static void SetString(string key, string v) => Put(key, v);
        public static void SetInt(string key, int v) => Put(key, v);
        public static string GetString(string key, string def = "") => Values.TryGetValue(key, out var e) && e.ValueKind == JsonValueKind.String ? e.GetString() : def;
        public static int GetInt(string key, int def = 0) => Values.TryGetValue(key, out var e) && e.ValueKind == JsonValueKind.Number ? e.GetInt32() : def;
        public static void Save() { }
    }

    /// <summary>Reads and writes the serialized fields of [Serializable] classes, as Unity's does:
    /// lists and nested classes never come back null.</summary>
    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        public static object FromJson(string json, Type t)
        {
            if (string.IsNullOrEmpty(json)) return default;
            using (var doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
            {
                var o = Clone.New(t);
                Fill(o, doc.RootElement, 0);
                return o;
            }
        }

        static IEnumerable<FieldInfo> Fields(Type t) => Clone.SerializedFields(t).Where(f => !typeof(Object).IsAssignableFrom(f.FieldType));

        static void Fill(object o, JsonElement e, int depth)
        {
            foreach (var f in Fields(o.GetType()))
            {
                if (e.ValueKind == JsonValueKind.Object && e.TryGetProperty(f.Name, out var v)) f.SetValue(o, Read(v, f.FieldType, depth));
                else if (f.GetValue(o) == null && depth < 7) f.SetValue(o, Empty(f.FieldType, depth));
            }
        }

        static object Empty(Type t, int depth)
        {
            if (t == typeof(string)) return "";
            if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
            if (t.IsGenericType) return Activator.CreateInstance(t);
            if (t.IsClass) { var o = Clone.New(t); Fill(o, default(JsonElement), depth + 1); return o; }
            return null;
        }

        static object Read(JsonElement v, Type t, int depth)
        {
            if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.ToString();
            if (t == typeof(bool)) return v.ValueKind == JsonValueKind.True || (v.ValueKind == JsonValueKind.Number && v.GetDouble() != 0);
            if (t.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString()) : Enum.ToObject(t, v.GetInt32());
            if (t == typeof(int)) return (int)v.GetDouble();
            if (t == typeof(long)) return v.GetInt64();
            if (t == typeof(float)) return (float)v.GetDouble();
            if (t == typeof(double)) return v.GetDouble();
            if (t.IsPrimitive) return Convert.ChangeType(v.GetDouble(), t);
            if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
            {
                var et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                var items = v.ValueKind == JsonValueKind.Array ? v.EnumerateArray().Select(x => Read(x, et, depth + 1)).ToList() : new List<object>();
                if (t.IsArray) { var a = Array.CreateInstance(et, items.Count); for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i); return a; }
                var l = (IList)Activator.CreateInstance(t);
                foreach (var i in items) l.Add(i);
                return l;
            }
            var o = Clone.New(t);
            Fill(o, v, depth + 1);
            return o;
        }

        public static string ToJson(object o) => ToJson(o, false);
        public static string ToJson(object o, bool pretty)
        {
            if (o == null) return "";
            var sb = new StringBuilder();
            Write(sb, o, o.GetType(), 0);
            return sb.ToString();
        }

        static void Write(StringBuilder sb, object v, Type t, int depth)
        {
            if (t == typeof(string)) { sb.Append(JsonSerializer.Serialize((string)v ?? "")); return; }
            if (t == typeof(bool)) { sb.Append((bool)v ? "true" : "false"); return; }
            if (t.IsEnum) { sb.Append(Convert.ToInt32(v)); return; }
            if (t == typeof(float)) { sb.Append(((float)v).ToString("R", CultureInfo.InvariantCulture)); return; }
            if (t == typeof(double)) { sb.Append(((double)v).ToString("R", CultureInfo.InvariantCulture)); return; }
            if (t.IsPrimitive) { sb.Append(Convert.ToString(v, CultureInfo.InvariantCulture)); return; }
            if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
            {
                var et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                sb.Append('[');
                bool first = true;
                if (v != null) foreach (var e in (IEnumerable)v) { if (!first) sb.Append(','); first = false; Write(sb, e, et, depth + 1); }
                sb.Append(']');
                return;
            }
            sb.Append('{');
            bool f1 = true;
            if (v == null && depth < 7) v = Clone.New(t);
            if (v != null)
                foreach (var f in Fields(t))
                {
                    if (!f1) sb.Append(','); f1 = false;
                    sb.Append('"').Append(f.Name).Append("\":");
                    Write(sb, f.GetValue(v), f.FieldType, depth + 1);
                }
            sb.Append('}');
        }
    }

    public enum KeyCode { None, Space, Return, Escape, Backspace, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, UpArrow, DownArrow, LeftArrow, RightArrow, F1, F2, F3, F4, Mouse0 }

    /// <summary>Input as the player reports it: mouse button 0, its position, and keys that go down
    /// for one frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        static bool held;
        static int downAt = -1, upAt = -1;
        static readonly Dictionary<KeyCode, int> keys = new Dictionary<KeyCode, int>();

        internal static void Reset() { held = false; downAt = upAt = -1; keys.Clear(); mousePosition = Vector3.zero; }
        /// <summary>Set by the player: mouse button 0 goes down or up at the next frame.</summary>
        public static void SetMouse(bool down, Vector3 pos)
        {
            mousePosition = pos;
            if (down) { held = true; downAt = Time.frameCount + 1; }
            else { held = false; upAt = Time.frameCount + 1; }
        }
        /// <summary>Set by the player: the key is down during the next frame.</summary>
        public static void PressKey(KeyCode k) => keys[k] = Time.frameCount + 1;

        public static bool GetMouseButton(int b) => b == 0 && (held || downAt == Time.frameCount);
        public static bool GetMouseButtonDown(int b) => b == 0 && downAt == Time.frameCount;
        public static bool GetMouseButtonUp(int b) => b == 0 && upAt == Time.frameCount;
        public static bool GetKeyDown(KeyCode k) => keys.TryGetValue(k, out int f) && f == Time.frameCount;
    }

    public static class Application
    {
        public static bool isPlaying => true;
        public static string version => "1.0";
        public static void OpenURL(string url) => Debug.Log("[url] open " + url);
    }

    public static class Handheld
    {
        public static void Vibrate() { Debug.Log("[device] vibrate"); }
    }

    /// <summary>No Java here: the Android bridge classes only log.</summary>
    public class AndroidJavaObject
    {
        protected readonly string className;
        public AndroidJavaObject(string name, params object[] args) { className = name; }
        public void Call(string method, params object[] args) => Debug.Log("[java] " + className + "." + method + "(" + string.Join(",", args) + ")");
        public T Call<T>(string method, params object[] args) { Call(method, args); return default(T); }
        public T GetStatic<T>(string field) => (T)Activator.CreateInstance(typeof(T), className + "." + field, new object[0]);
    }
    public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string name) : base(name) { } }
}
