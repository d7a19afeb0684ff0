// Stand-in for UnityEngine's services: Time, Input, KeyCode, PlayerPrefs, Resources, TextAsset, Debug, SystemInfo, Screen, GUI and small helpers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    // Simulated time, advanced by Engine.Frame (1/60 s per frame).
    public static class Time
    {
        internal static float scaledDelta, fixedStep = 0.02f;
        internal static bool inFixedStep;
        public static float deltaTime => inFixedStep ? fixedStep : scaledDelta;
        internal static double scaledTotal, realTotal; // summed in double so long runs do not drift
        public static float time => (float)scaledTotal;
        public static float realtimeSinceStartup => (float)realTotal;
        public static float unscaledDeltaTime => Engine.FrameSeconds;
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get => fixedStep; set => fixedStep = value; }
    }

    /// <summary>
    /// Only the key codes in use are declared in this stub, with the same numbers Unity gives them.
    /// </summary>
    public enum KeyCode
    {
        Escape = 27,
        Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        Mouse0 = 323,
    }

    // Values set by the host through Engine (PressKey, Acceleration).
    public static class Input
    {
        internal static readonly HashSet<KeyCode> pendingTaps = new HashSet<KeyCode>(), taps = new HashSet<KeyCode>();

        // At the start of a frame: queued taps become this frame's.
        internal static void NextFrame()
        {
            taps.Clear();
            taps.UnionWith(pendingTaps);
            pendingTaps.Clear();
        }

        internal static void Clear()
        {
            pendingTaps.Clear(); taps.Clear();
        }

        // A tap is down, held and released within one frame.
        public static bool GetKeyDown(KeyCode key) => taps.Contains(key);
        public static bool GetKeyUp(KeyCode key) => taps.Contains(key);
        public static bool GetKey(KeyCode key) => taps.Contains(key);

        // Unity's key names for the arrow keys (the only ones called).
        public static bool GetKey(string name)
        {
            switch (name)
            {
                case "left": return GetKey(KeyCode.LeftArrow);
                case "right": return GetKey(KeyCode.RightArrow);
                case "up": return GetKey(KeyCode.UpArrow);
                case "down": return GetKey(KeyCode.DownArrow);
            }
            // Any other key name gives false in this stub, unlike Unity, which throws an
            // ArgumentException for an unknown key name.
            return false;
        }

        // A tap of KeyCode.Mouse0 is button 0's click within one frame (a touch on the screen), at no position.
        static bool Tapped(int b) => b == 0 && taps.Contains(KeyCode.Mouse0);
        public static bool GetMouseButton(int button) => Tapped(button);
        public static bool GetMouseButtonDown(int button) => Tapped(button);
        public static bool GetMouseButtonUp(int button) => Tapped(button);
        public static Vector3 mousePosition => Vector3.zero;
        public static Vector3 acceleration => Engine.Acceleration;
    }

    // Kept in <PersistentDataPath>/playerprefs.txt, one "kind<TAB>key<TAB>value" line each; written on every change.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        const string FileName = "playerprefs.txt";

        static string FilePath => Path.Combine(Engine.PersistentDataPath, FileName);

        static Dictionary<string, object> Values { get { if (values == null) Reload(); return values; } }

        internal static void Reload()
        {
            values = new Dictionary<string, object>();
            if (!File.Exists(FilePath)) return;
            foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
            {
                string[] p = line.Split('\t');
                if (p.Length != 3) continue;
                string key = Unescape(p[1]), v = Unescape(p[2]);
                if (p[0] == "i") values[key] = int.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
                else values[key] = v;
            }
        }

        public static void Save()
        {
            Directory.CreateDirectory(Engine.PersistentDataPath);
            var sb = new StringBuilder();
            foreach (var kv in Values)
            {
                string kind = kv.Value is int ? "i" : "s";
                string v = Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture);
                sb.Append(kind).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
            }
            File.WriteAllText(FilePath, sb.ToString(), Encoding.UTF8);
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }

        public static int GetInt(string key) => Values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static string GetString(string key) => Values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetInt(string key, int value) { Values[key] = value; Save(); }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; Save(); }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset(byte[] data) { this.data = data; }
        public byte[] bytes => data;
    }

    public static class Resources
    {
        // A TextAsset with the bytes of <Engine.ResourcesPath>/<path>.bytes, or null when missing.
        public static Object Load(string path)
        {
            string file = Path.Combine(Engine.ResourcesPath, path + ".bytes");
            if (!File.Exists(file)) return null;
            return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
        }
    }

    public static class Debug
    {
        // The host is a release player.
        public static bool isDebugBuild => false;
        public static void Log(object message) { Engine.Log?.Invoke(message == null ? "Null" : message.ToString()); }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => Engine.DeviceUniqueIdentifier;
    }

    public static class Screen
    {
        /// <summary>
        /// Both sizes are settable in this stub, with fixed defaults, unlike Unity, where
        /// Screen.width and Screen.height are read-only and report the real display.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    // Immediate-mode GUI: what is drawn goes to Engine.GuiText; Engine.ClickGui makes a Button return true once.
    public static class GUI
    {
        internal static string pendingClick;

        public static bool Button(Rect position, string text)
        {
            Engine.GuiText.Add(text);
            if (pendingClick == null || pendingClick != text) return false;
            pendingClick = null;
            return true;
        }

        /// <summary>
        /// The text comes back exactly as passed in this stub, unlike Unity, which returns the text
        /// as the user edited it.
        /// </summary>
        public static string TextArea(Rect position, string text)
        {
            Engine.GuiText.Add(text);
            return text;
        }
    }

    public static class Handheld
    {
        /// <summary>
        /// This does nothing in this stub, unlike Unity, which vibrates a handheld device.
        /// </summary>
        public static void Vibrate() { }
    }

    public static class StaticBatchingUtility
    {
        /// <summary>
        /// This does nothing in this stub, unlike Unity, which combines the static child meshes
        /// under the root for batching.
        /// </summary>
        public static void Combine(GameObject staticBatchRoot) { }
    }
}
