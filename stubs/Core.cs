// Stand-in for the Unity engine's Time, Input, Application, Debug, SceneManager and JsonUtility:
// only the members the game's scripts call. The host (example/ or a test) sets the input, the
// platform and the data folder through the same members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    /// <summary>
    /// Time, input, application, logging, scene and JSON calls that scripts make and the host
    /// drives: the host sets the input and platform fields, Engine's frame loop reads and clears
    /// each frame's presses, and a scene load only records a name for Engine to act on.
    /// </summary>
    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>Scaled game time in seconds.</summary>
        public static float time;
        public static float fixedDeltaTime = 0.02f;
        /// <summary>
        /// This is always fixedDeltaTime times timeScale (0.02 at scale 1), because here one frame
        /// is one physics step. Unity's deltaTime in Update follows the real frame length.
        /// </summary>
        public static float deltaTime { get { return fixedDeltaTime * timeScale; } }
    }

    public enum KeyCode { None, L, Escape, Space, Return }

    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition;
        static readonly bool[] held = new bool[3];
        static readonly bool[] pressed = new bool[3];
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keys_now = new HashSet<KeyCode>();
        static readonly bool[] pressed_now = new bool[3];

        /// <summary>
        /// An axis the host never set gives 0 here, where Unity throws an ArgumentException for an
        /// axis that is not set up. A set value is cut to its sign, so 0.3 reads as 1.
        /// </summary>
        public static float GetAxisRaw(string name) { return axes.TryGetValue(name, out float v) ? Math.Sign(v) : 0; }
        public static bool GetMouseButton(int button) { return held[button]; }
        public static bool GetMouseButtonDown(int button) { return pressed_now[button]; }
        public static bool GetKeyDown(KeyCode key) { return keys_now.Contains(key); }

        /// <summary>Host: holds or lets go of a mouse button; a press counts as down for the next frame.</summary>
        public static void SetMouseButton(int button, bool down)
        {
            if (down && !held[button]) pressed[button] = true;
            held[button] = down;
        }
        /// <summary>Host: a key pressed for the next frame.</summary>
        public static void PressKey(KeyCode key) { keys.Add(key); }

        internal static void BeginFrame()
        {
            for (int i = 0; i < 3; i++) { pressed_now[i] = pressed[i]; pressed[i] = false; }
            keys_now.Clear(); keys_now.UnionWith(keys); keys.Clear();
        }
        internal static void Reset()
        {
            axes.Clear(); keys.Clear(); keys_now.Clear(); mousePosition = Vector3.zero;
            for (int i = 0; i < 3; i++) held[i] = pressed[i] = pressed_now[i] = false;
        }
    }

    public enum RuntimePlatform { WindowsEditor, WindowsPlayer, Android, LinuxPlayer }
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Application
    {
        public static string persistentDataPath = ".";
        public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static void Quit() { Engine.QuitRequested = true; }
        internal static void Log(string condition, string stackTrace, LogType type) { logMessageReceived?.Invoke(condition, stackTrace, type); }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Application.Log(message?.ToString(), "", LogType.Log);
        }
        public static void LogException(Exception ex)
        {
            Console.Error.WriteLine(ex.GetType().Name + ": " + ex.Message + "\n" + ex.StackTrace);
            Application.Log(ex.GetType().Name + ": " + ex.Message, ex.StackTrace, LogType.Exception);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static Scene active;
        /// <summary>The scene loads at the end of the frame: every object not kept by DontDestroyOnLoad goes, then the host's builder makes the new one.</summary>
        public static void LoadScene(int index) { Engine.pending_scene = Engine.SceneNames[index]; }
        /// <summary>
        /// Any name is accepted here and the host's builder gets it, with build index -1 if the
        /// name is not in SceneNames. Unity refuses a scene not added to the build settings.
        /// </summary>
        public static void LoadScene(string name) { Engine.pending_scene = name; }
        public static Scene GetActiveScene() { return active; }
    }
}

namespace UnityEngine
{
    /// <summary>Public and [SerializeField] fields of plain values, strings, enums (as numbers), vectors, arrays and lists.</summary>
    public static class JsonUtility
    {
        /// <summary>
        /// Nested class fields are written whatever their attributes, and a null one as a new
        /// default instance. Unity only serializes nested classes marked [Serializable].
        /// </summary>
        public static string ToJson(object obj) { return Write(obj).ToJsonString(); }
        public static void FromJsonOverwrite(string json, object obj) { Read(JsonNode.Parse(json) as JsonObject, obj); }

        static IEnumerable<FieldInfo> Fields(Type t)
        {
            return t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(f => (f.IsPublic || f.GetCustomAttribute<SerializeField>() != null) && !f.IsNotSerialized && !f.IsInitOnly);
        }
        static JsonObject Write(object obj)
        {
            JsonObject o = new JsonObject();
            foreach (FieldInfo f in Fields(obj.GetType())) o[f.Name] = Value(f.GetValue(obj), f.FieldType);
            return o;
        }
        static JsonNode Value(object v, Type t)
        {
            if (t == typeof(string)) return JsonValue.Create((string)v ?? "");
            if (t.IsEnum) return JsonValue.Create(Convert.ToInt64(v));
            if (t == typeof(bool)) return JsonValue.Create((bool)v);
            if (t.IsPrimitive) return JsonValue.Create(Convert.ToDouble(v));
            Type e = Element(t);
            if (e != null)
            {
                JsonArray a = new JsonArray();
                if (v != null) foreach (object x in (IEnumerable)v) a.Add(Value(x, e));
                return a;
            }
            if (v == null) v = Activator.CreateInstance(t);
            return Write(v);
        }
        static Type Element(Type t)
        {
            if (t.IsArray) return t.GetElementType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return t.GetGenericArguments()[0];
            return null;
        }
        static void Read(JsonObject o, object obj)
        {
            foreach (FieldInfo f in Fields(obj.GetType()))
                if (o.TryGetPropertyValue(f.Name, out JsonNode n) && n != null) f.SetValue(obj, Parse(n, f.FieldType, f.GetValue(obj)));
        }
        static object Parse(JsonNode n, Type t, object old)
        {
            if (t == typeof(string)) return n.GetValue<string>();
            if (t == typeof(bool)) return n.GetValue<bool>();
            if (t.IsEnum) return Enum.ToObject(t, (long)n.GetValue<double>());
            if (t.IsPrimitive) return Convert.ChangeType(n.GetValue<double>(), t, CultureInfo.InvariantCulture);
            Type e = Element(t);
            if (e != null)
            {
                List<object> items = ((JsonArray)n).Select(x => Parse(x, e, null)).ToList();
                if (t.IsArray)
                {
                    Array a = Array.CreateInstance(e, items.Count);
                    for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
                    return a;
                }
                IList l = (IList)Activator.CreateInstance(t);
                foreach (object x in items) l.Add(x);
                return l;
            }
            object v = old ?? Activator.CreateInstance(t);
            Read((JsonObject)n, v);
            return v;
        }
    }
}
