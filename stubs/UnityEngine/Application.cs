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

    // The languages the game maps to its own; Unity's values.
    public enum SystemLanguage
    {
        Chinese = 6, English = 10, French = 14, German = 15, Indonesian = 20, Italian = 21, Japanese = 22,
        Korean = 23, Portuguese = 28, Russian = 30, Spanish = 34, Thai = 36, Turkish = 37, Vietnamese = 39
    }
}
