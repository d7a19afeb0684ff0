// Stand-in for UnityEngine's Application (scene loading, paths, language), the coroutine yield types and WWW.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";

        // No trailing separator, as in Unity: callers append "/file".
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(Engine.PersistentDataPath); return Engine.PersistentDataPath; }
        }

        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');
        public static SystemLanguage systemLanguage => Engine.Language;
        public static int targetFrameRate { get; set; } = -1;

        // Scene changes happen at the end of the frame.
        public static void LoadLevel(string name) { Engine.QueueLoad(name, false); }
        public static AsyncOperation LoadLevelAsync(string levelName) => Engine.QueueLoad(levelName, false);
        public static AsyncOperation LoadLevelAdditiveAsync(string levelName) => Engine.QueueLoad(levelName, true);

        public static void Quit() { Engine.Log?.Invoke("Application.Quit"); }
    }

    public class YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        internal bool done;
        public bool isDone => done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    // A running routine (see Engine's coroutine scheduler).
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal System.Collections.IEnumerator routine;
        internal object wait;         // what the routine last yielded
        internal float resumeAt;      // for WaitForSeconds, in scaled time
        internal int lastFrame = -1;  // frame of the last step
        internal bool done;
        internal Coroutine() { }
    }

    // No network: a request completes at once with no bytes.
    public class WWW
    {
        public WWW(string url) { }
        public bool isDone => true;
        public byte[] bytes => new byte[0];
    }

    public enum SystemLanguage
    {
        Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7,
        Danish = 8, Dutch = 9, English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15,
        Greek = 16, Hebrew = 17, Hungarian = 18, Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22,
        Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26, Polish = 27, Portuguese = 28, Romanian = 29,
        Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34, Swedish = 35, Thai = 36,
        Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42
    }
}
