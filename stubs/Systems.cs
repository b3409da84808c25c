// Stand-in for Unity 4's engine-wide classes (UnityEngine.Time, Input, Screen, Cursor, Application,
// PlayerPrefs, Resources, AudioListener, AudioSettings, QualitySettings, Gizmos, GUI, GUISkin,
// GUIStyle, Event, WaitForSeconds, Coroutine and the enums the scripts name). Unity is not on this
// machine: these hold their values for the host, and PlayerPrefs keep them in a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public enum CursorMode { Auto, ForceSoftware }

    public enum AudioSpeakerMode { Raw, Mono, Stereo, Quad, Surround, Mode5point1, Mode7point1, Prologic }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112 }

    public static class Time
    {
        internal static float delta;
        internal static float now;
        internal static float scale = 1;

        public static float deltaTime { get { return delta; } }
        public static float time { get { return now; } }
        public static float timeScale { get { return scale; } set { scale = value; } }
    }

    public static class Input
    {
        internal static readonly HashSet<string> held = new HashSet<string>();
        internal static readonly HashSet<string> down = new HashSet<string>();
        internal static readonly HashSet<string> up = new HashSet<string>();
        internal static readonly HashSet<string> pressed = new HashSet<string>();
        internal static readonly HashSet<string> released = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static Vector3 mouse;

        internal static void BeginFrame()
        {
            down.Clear();
            up.Clear();
            foreach (string b in pressed) if (held.Add(b)) down.Add(b);
            foreach (string b in released) if (held.Remove(b)) up.Add(b);
            pressed.Clear();
            released.Clear();
        }

        internal static void Reset()
        {
            held.Clear();
            down.Clear();
            up.Clear();
            pressed.Clear();
            released.Clear();
            axes.Clear();
            mouse = Vector3.zero;
        }

        public static Vector3 mousePosition { get { return mouse; } }
        public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
        public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
        public static bool GetButtonUp(string buttonName) { return up.Contains(buttonName); }

        /// <summary>The value the host set, from -1 to 1.</summary>
        public static float GetAxis(string axisName)
        {
            // An axis the host never set gives 0 in this stub, while Unity throws an
            // ArgumentException for an axis name that its Input Manager does not define.
            float v;
            return axes.TryGetValue(axisName, out v) ? v : 0;
        }
    }

    public static class Screen
    {
        static int w, h;
        static bool full;

        static Screen() { Reset(); }

        internal static void Reset()
        {
            w = 1366;
            h = 768;
            full = true;
            showCursor = true;
            lockCursor = false;
        }

        public static int width { get { return w; } }
        public static int height { get { return h; } }
        public static bool fullScreen { get { return full; } }
        public static bool showCursor { get; set; }
        public static bool lockCursor { get; set; }

        public static Resolution[] resolutions
        {
            get
            {
                // This stub always returns the same eleven fixed sizes, while Unity lists the
                // modes that the monitor supports.
                int[,] sizes = { { 640, 480 }, { 800, 600 }, { 1024, 768 }, { 1152, 864 }, { 1280, 720 }, { 1280, 800 }, { 1280, 1024 }, { 1360, 768 }, { 1366, 768 }, { 1600, 900 }, { 1920, 1080 } };
                Resolution[] r = new Resolution[sizes.GetLength(0)];
                for (int i = 0; i < r.Length; i++) { r[i].width = sizes[i, 0]; r[i].height = sizes[i, 1]; }
                return r;
            }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The size and the full-screen flag change at once in this stub, while Unity applies a
            // SetResolution call only when the current frame ends.
            w = width;
            h = height;
            full = fullscreen;
        }
    }

    public static class Cursor
    {
        /// <summary>
        /// This stub does nothing with the call, while Unity replaces the mouse cursor with the
        /// texture.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
    }

    public static class Application
    {
        /// <summary>Recorded in Host.Levels: the host decides what to build next.</summary>
        public static void LoadLevel(string name) { Host.Levels.Add(name); }

        public static void Quit()
        {
            Host.QuitRequested = true;
            PlayerPrefs.Save();
        }
    }

    /// <summary>Kept in the file that the environment variable PLAYERPREFS_FILE names (by default
    /// PlayerPrefs.txt in the working directory), written on every change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; } }

        internal static void Reload() { values = null; }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (!File.Exists(FilePath)) return values;
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    string[] p = line.Split('\t');
                    if (p.Length != 3) continue;
                    string v = p[2].Replace("\\t", "\t").Replace("\\n", "\n").Replace("\\\\", "\\");
                    if (p[1] == "int") values[p[0]] = int.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
                    else if (p[1] == "float") values[p[0]] = float.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
                    else values[p[0]] = v;
                }
                return values;
            }
        }

        internal static void Save()
        {
            File.WriteAllLines(FilePath, Values.Select(kv =>
            {
                string type = kv.Value is int ? "int" : kv.Value is float ? "float" : "string";
                string v = Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture);
                return kv.Key + "\t" + type + "\t" + v.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\t", "\\t");
            }));
        }

        static T Get<T>(string key, T fallback)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is T ? (T)v : fallback;
        }

        static void Set(string key, object value)
        {
            Values[key] = value;
            Save();
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key) { return Get(key, 0); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static string GetString(string key) { return Get(key, string.Empty); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
    }

    public static class Resources
    {
        /// <summary>No assets are shipped, so nothing is found.</summary>
        public static Object[] LoadAll(string path, Type systemTypeInstance) { return new Object[0]; }
    }

    public class AudioListener : Behaviour
    {
        public static bool pause { get; set; }
        /// <summary>
        /// This stub starts the volume at 0, while Unity's listener volume starts at 1.
        /// </summary>
        public static float volume { get; set; }
    }

    public static class AudioSettings
    {
        /// <summary>
        /// This stub always reports Stereo, while Unity reports what the audio driver can do.
        /// </summary>
        public static AudioSpeakerMode driverCaps { get { return AudioSpeakerMode.Stereo; } }
        public static AudioSpeakerMode speakerMode { get; set; }
    }

    public static class QualitySettings
    {
        public static int antiAliasing { get; set; }
    }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; }
    }

    /// <summary>Editor-only drawing: nothing to do outside the editor.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawIcon(Vector3 center, string name) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public class GUIStyle
    {
        public float fixedHeight { get; set; }
        public float fixedWidth { get; set; }
        public int fontSize { get; set; }
    }

    public class GUISkin : Object
    {
        readonly GUIStyle buttonStyle = new GUIStyle();
        readonly GUIStyle scrollbarStyle = new GUIStyle();
        readonly GUIStyle thumbStyle = new GUIStyle();
        readonly GUIStyle toggleStyle = new GUIStyle();

        public GUIStyle button { get { return buttonStyle; } }
        public GUIStyle horizontalScrollbar { get { return scrollbarStyle; } }
        public GUIStyle horizontalScrollbarThumb { get { return thumbStyle; } }
        public GUIStyle toggle { get { return toggleStyle; } }
    }

    /// <summary>Immediate-mode controls: each call is recorded in Host.Drawn, and the click the
    /// host posted for this pass goes to the first control drawn under it.</summary>
    public static class GUI
    {
        internal static Vector2? click;
        internal static Vector2? pending;

        public static GUISkin skin { get; set; }

        static bool Hit(string kind, Rect position, string text)
        {
            Host.Drawn.Add(new GuiItem { kind = kind, rect = position, text = text });
            if (pending == null || !position.Contains(pending.Value)) return false;
            return true;
        }

        public static bool Button(Rect position, string text)
        {
            if (!Hit("Button", position, text)) return false;
            pending = null;
            return true;
        }

        public static bool Toggle(Rect position, bool value, string text)
        {
            if (!Hit("Toggle", position, text)) return value;
            pending = null;
            return !value;
        }

        public static float HorizontalScrollbar(Rect position, float value, float size, float leftValue, float rightValue)
        {
            if (!Hit("HorizontalScrollbar", position, value.ToString("0.##"))) return value;
            float v = leftValue + (pending.Value.x - position.x) / position.width * (rightValue - leftValue);
            pending = null;
            return Mathf.Clamp(v, Mathf.Min(leftValue, rightValue - size), Math.Max(leftValue, rightValue - size));
        }
    }

    public class Event
    {
        /// <summary>
        /// This stub builds a new Event on every read, carrying only the mouse position, while
        /// Unity's Event.current is the event being handled and is null outside OnGUI.
        /// </summary>
        public static Event current { get { return new Event(); } }

        /// <summary>GUI coordinates: y down from the top.</summary>
        public Vector2 mousePosition { get { return new Vector2(Input.mouse.x, Screen.height - Input.mouse.y); } }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine
    {
        internal bool done;
    }
}
