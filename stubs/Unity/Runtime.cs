// Stand-in for UnityEngine's runtime services: Time, Input, Debug, Application, PlayerPrefs, Resources,
// the assets (TextAsset, Sprite, Texture), the yield instructions and the inspector attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get { return Engine.FrameTime; } }
        public static float fixedDeltaTime = 0.02f;

        internal static void Advance()
        {
            deltaTime = Engine.FrameTime * timeScale;
            time += deltaTime;
        }
        internal static void Reset() { timeScale = 1f; time = 0f; deltaTime = 0f; }
    }

    public enum KeyCode { None = 0, Escape = 27, F = 102, F5 = 286 }

    public static class Input
    {
        static readonly HashSet<KeyCode> s_QueuedKeys = new HashSet<KeyCode>(), s_Keys = new HashSet<KeyCode>();
        static bool s_QueuedTap, s_Tap;

        public static bool GetKeyDown(KeyCode key) { return s_Keys.Contains(key); }
        /// <summary>
        /// A tap makes both GetMouseButtonDown and GetMouseButtonUp true in the same frame. Unity
        /// reports press and release in the separate frames where each happens.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_Tap; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && s_Tap; }

        /// <summary>The phone's key and touch of the next frame.</summary>
        internal static void QueueKey(KeyCode key) { s_QueuedKeys.Add(key); }
        internal static void QueueTap() { s_QueuedTap = true; }
        internal static void BeginFrame()
        {
            s_Keys.Clear(); s_Keys.UnionWith(s_QueuedKeys); s_QueuedKeys.Clear();
            s_Tap = s_QueuedTap; s_QueuedTap = false;
        }
        internal static void Reset() { s_QueuedKeys.Clear(); s_Keys.Clear(); s_QueuedTap = s_Tap = false; }
    }

    public static class Debug
    {
        /// <summary>Where the log goes; null keeps it quiet. Errors go to standard error in any case.</summary>
        public static TextWriter Output;
        public static readonly List<string> Lines = new List<string>();

        static void Write(string kind, object message)
        {
            string line = kind + message;
            Lines.Add(line);
            if (Lines.Count > 5000) Lines.RemoveRange(0, 1000);
            Output?.WriteLine(line);
        }
        public static void Log(object message) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogError(object message)
        {
            Write("Error: ", message);
            if (Output == null) Console.Error.WriteLine("Error: " + message);
        }
        public static void LogException(Exception e) { LogError(e); }
    }

    public enum SystemLanguage { English = 10, Korean = 23 }

    public static class Application
    {
        /// <summary>Set when the game asks to end; the start stops its loop.</summary>
        public static bool HasQuit { get; internal set; }

        public static void Quit() { HasQuit = true; Debug.Log("Application.Quit"); }
        /// <summary>
        /// Only logs the address. Unity opens it in the system's browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
        /// <summary>
        /// Always false here. Unity gives true when running inside the editor.
        /// </summary>
        public static bool isEditor { get { return false; } }
        public static string dataPath { get { return AppContext.BaseDirectory; } }
        public static SystemLanguage systemLanguage
        {
            // Only Korean or English can come out here. Unity reports many more languages.
            get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ko" ? SystemLanguage.Korean : SystemLanguage.English; }
        }
        internal static void Reset() { HasQuit = false; }
    }

    /// <summary>The phone's storage: in memory, and kept in a file once the start names one (a test names none).</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();
        static string s_File;
        public static void SetString(string key, string value) { s_Values[key] = value; Save(); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return s_Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { s_Values[key] = value; Save(); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return s_Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }

        /// <summary>Reads what the file holds, and writes every change back to it.</summary>
        public static void KeepIn(string file)
        {
            s_File = file;
            if (!File.Exists(file)) return;
            foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)))
                s_Values[pair.Key] = pair.Value.ValueKind == JsonValueKind.Number ? (object)pair.Value.GetInt32() : pair.Value.GetString();
        }
        static void Save()
        {
            if (s_File == null) return;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(s_File)));
            File.WriteAllText(s_File, JsonSerializer.Serialize(s_Values));
        }
        internal static void Reset() { s_Values.Clear(); s_File = null; }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }
    public class Texture : Object { }
    /// <summary>The phone draws no picture: a texture read from the screen holds nothing, and its PNG is empty.</summary>
    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
        public byte[] EncodeToPNG() { return new byte[0]; }
    }
    public enum TextureFormat { RGB24 }
    /// <summary>The phone's screen: 720 x 1280, as the camera's aspect.</summary>
    public static class Screen
    {
        public static int width { get { return 720; } }
        public static int height { get { return 1280; } }
    }
    public class Sprite : Object
    {
        public Rect rect;
        public Bounds bounds;
    }

    public static class Resources
    {
        /// <summary>Where src/Resources is copied beside the build.</summary>
        public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>
        /// Without a type, this loads a GameObject. Unity's one-argument Load takes the first asset
        /// of any type at that path.
        /// </summary>
        public static Object Load(string path) { return Load(path, typeof(GameObject)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (systemTypeInstance == typeof(TextAsset))
            {
                string file = Path.Combine(Root, path + ".txt");
                return File.Exists(file) ? new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } : null;
            }
            // Missing art: a blank placeholder named after the path; a sprite the size of the screen
            // (720 x 1280 pixels, 100 to a unit), since real art is never of no size.
            if (systemTypeInstance == typeof(Sprite))
                return new Sprite { name = path, rect = new Rect(0, 0, 720, 1280), bounds = new Bounds(Vector3.zero, new Vector3(7.2f, 12.8f, 0)) };
            if (typeof(Texture).IsAssignableFrom(systemTypeInstance)) return new Texture2D { name = path };
            // A path with no asset still gives an active, rootless GameObject. Unity returns null
            // for a path that does not exist.
            var placeholder = new GameObject(path);
            Engine.RemoveRoot(placeholder);
            placeholder.m_Active = true;
            return placeholder;
        }
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public class WaitForEndOfFrame : YieldInstruction { }
    public class WaitForFixedUpdate : YieldInstruction { }

    public static class LayerMask
    {
        static readonly List<string> s_Layers = new List<string> { "Default" };
        /// <summary>
        /// An unknown name is added and given the next index. Unity returns -1 for a layer that is
        /// not defined.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            if (!s_Layers.Contains(layerName)) s_Layers.Add(layerName);
            return s_Layers.IndexOf(layerName);
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    /// <summary>
    /// The min and max are dropped. Unity's RangeAttribute keeps them in its min and max fields.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
}
