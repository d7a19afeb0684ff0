// Stand-in for the Unity player loop: object registry, frames and script messages, coroutines, invokes, destroys, scene loads, Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

#pragma warning disable SYSLIB0050 // IsNotSerialized / TypeAttributes.Serializable name Unity's own rules here

namespace UnityEngine
{
    public static class Engine
    {
        // ---- settings (kept by Reset) ----
        public static string PersistentDataPath { get; set; } = Path.Combine(Environment.CurrentDirectory, "PlayerData");
        public static string ResourcesPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static string DeviceUniqueIdentifier { get; set; } = "a1b2c3d4e5f60718";
        public static SystemLanguage Language { get; set; } = SystemLanguage.English;

        // Where Debug.Log lines go.
        public static Action<string> Log = Console.WriteLine;

        // Raised at the start of every frame, before Start/Update.
        public static event Action FrameStart;

        /// <summary>
        /// Every simulated frame lasts exactly this long, so deltaTime changes only with timeScale.
        /// In a Unity player, frame times vary from frame to frame.
        /// </summary>
        internal const float FrameSeconds = 1f / 60f;

        // ---- input set by the host ----
        public static Vector3 Acceleration { get; set; }
        public static void PressKey(KeyCode k) { Input.pendingTaps.Add(k); }
        public static void ClickGui(string caption) { GUI.pendingClick = caption; }
        public static List<string> GuiText { get; } = new List<string>();

        // ---- state ----
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        static readonly List<(string name, bool additive, AsyncOperation op)> loads = new List<(string, bool, AsyncOperation)>();
        static double fixedAccumulator;

        class InvokeEntry { public MonoBehaviour owner; public string method; public float at, repeat; }

        public static IEnumerable<GameObject> AllGameObjects => objects.ToArray();

        // First live object with that name, active ones first.
        public static GameObject Find(string name)
        {
            // If no active object has the name, the first inactive one is returned. Unity's
            // GameObject.Find returns only active objects and gives null in that case.
            GameObject inactive = null;
            foreach (GameObject g in objects)
            {
                if (g.name != name) continue;
                if (g.activeInHierarchy) return g;
                if (inactive == null) inactive = g;
            }
            return inactive;
        }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        // An inactive object tree becomes a prefab: out of the scene (no messages, no lookups, kept
        // across loads), and its clones start active, as Unity's prefab assets do.
        public static GameObject MakePrefab(GameObject g)
        {
            var tree = new List<GameObject>();
            Walk(g, tree);
            foreach (GameObject t in tree) objects.Remove(t);
            g.active = false;
            g.prefab = true;
            return g;
        }

        internal static void Register(GameObject g) { objects.Add(g); }

        // Everything gone (no messages), time and input back to the start, PlayerPrefs read again.
        public static void Reset()
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
            }
            objects.Clear(); unstarted.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); loads.Clear();
            Time.scaledTotal = 0; Time.realTotal = 0; Time.frameCount = 0; Time.timeScale = 1f;
            Time.scaledDelta = 0; Time.fixedStep = 0.02f; Time.inFixedStep = false; fixedAccumulator = 0;
            Input.Clear(); Acceleration = Vector3.zero;
            GuiText.Clear(); GUI.pendingClick = null;
            Application.loadedLevelName = "";
            PlayerPrefs.Reload();
            Random.InitState(12345);
        }

        public static void Run(float seconds)
        {
            int n = (int)Math.Round(seconds / FrameSeconds);
            for (int i = 0; i < n; i++) Frame();
        }

        // One simulated frame of 1/60 s.
        public static void Frame()
        {
            Time.frameCount++;
            Time.scaledDelta = FrameSeconds * Time.timeScale;
            Time.scaledTotal += Time.scaledDelta;
            Time.realTotal += FrameSeconds;
            Input.NextFrame();

            if (FrameStart != null)
                foreach (Action a in FrameStart.GetInvocationList())
                    try { a(); } catch (Exception e) { LogException(e); }

            RunStarts();
            fixedAccumulator += Time.scaledDelta;
            while (Time.fixedStep > 0 && fixedAccumulator >= Time.fixedStep - 1e-6)
            {
                fixedAccumulator -= Time.fixedStep;
                Time.inFixedStep = true;
                Broadcast(FixedUpdateMsg);
                try { Physics.Step(); } catch (Exception e) { LogException(e); }
                Time.inFixedStep = false;
            }
            RunStarts();
            Broadcast(UpdateMsg);
            StepCoroutines(false);
            RunInvokes();
            Broadcast(LateUpdateMsg);

            GuiText.Clear();
            // OnGUI is sent once per frame here. Unity sends it at least twice per frame, for the
            // layout and the repaint event, and again for each input event.
            Broadcast(OnGUIMsg);
            GUI.pendingClick = null;

            StepCoroutines(true);
            RunDestroys();
            RunLoads();
        }

        // ---- messages ----
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        // The named instance method of any visibility with argc parameters, searched up the class chain.
        static MethodInfo Method(Type type, string name, int argc)
        {
            if (methods.TryGetValue((type, name, argc), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && !mi.IsGenericMethodDefinition && mi.GetParameters().Length == argc) { m = mi; break; }
            methods[(type, name, argc)] = m;
            return m;
        }

        static object Invoke(Component target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (Exception e) { LogException(e); return null; }
        }

        // Calls a parameterless message if the component's class has it; exceptions are logged.
        internal static object Call(Component c, string message)
        {
            MethodInfo m = Method(c.GetType(), message, 0);
            return m == null ? null : Invoke(c, m, null);
        }

        internal static void LogException(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            string first = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
            Log?.Invoke("Exception: " + e.GetType().Name + ": " + e.Message + (first.Length > 0 ? " (" + first + ")" : ""));
        }

        // The per-frame messages, looked up once per class.
        static readonly string[] frameMessages = { "FixedUpdate", "Update", "LateUpdate", "OnGUI" };
        const int FixedUpdateMsg = 0, UpdateMsg = 1, LateUpdateMsg = 2, OnGUIMsg = 3;
        static readonly Dictionary<Type, MethodInfo[]> frameMethods = new Dictionary<Type, MethodInfo[]>();

        static MethodInfo FrameMethod(Type t, int msg)
        {
            if (!frameMethods.TryGetValue(t, out MethodInfo[] ms))
                frameMethods[t] = ms = Array.ConvertAll(frameMessages, n => Method(t, n, 0));
            return ms[msg];
        }

        // Sends a frame message to started, enabled behaviours of active objects, in object order.
        static void Broadcast(int msg)
        {
            var list = new List<(Behaviour, MethodInfo)>();
            foreach (GameObject g in objects.ToArray())
            {
                if (!g.activeInHierarchy) continue;
                foreach (Component c in g.components)
                {
                    if (!(c is Behaviour b) || !b.started || b.dying || g.dying) continue;
                    MethodInfo m = FrameMethod(c.GetType(), msg);
                    if (m != null) list.Add((b, m));
                }
            }
            foreach (var (b, m) in list)
                if (!b.destroyed && b.isActiveAndEnabled) Invoke(b, m, null);
        }

        // Behaviours awake but not started yet.
        static readonly List<Behaviour> unstarted = new List<Behaviour>();

        // Start once for awake, enabled behaviours of active objects (before their first Update).
        static void RunStarts()
        {
            if (unstarted.Count == 0) return;
            foreach (Behaviour b in unstarted.ToArray())
            {
                if (b.started || b.destroyed || b.dying || b.go.dying || !b.isActiveAndEnabled) continue;
                b.started = true;
                MethodInfo m = Method(b.GetType(), "Start", 0);
                if (m != null && Invoke(b, m, null) is IEnumerator e && b is MonoBehaviour mb) StartCoroutine(mb, e);
            }
            unstarted.RemoveAll(b => b.started || b.destroyed);
        }

        // Awake (and OnEnable) once, when the component's object is active.
        internal static void Wake(Component c)
        {
            if (c.awoken || c.destroyed || c.go == null || !c.go.activeInHierarchy) return;
            c.awoken = true;
            if (c is Behaviour nb) unstarted.Add(nb);
            Call(c, "Awake");
            if (c is Behaviour b && b.isEnabled && !b.destroyed && b.go.activeInHierarchy) Call(c, "OnEnable");
        }

        // SendMessage: every script of an active object having the method; with an argument a
        // one-parameter method is preferred, else a parameterless one is called.
        internal static void Send(GameObject g, string name, bool hasArg, object arg)
        {
            if (g == null || !g.activeInHierarchy) return;
            foreach (Component c in g.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || c.destroyed) continue;
                MethodInfo m = hasArg ? Method(c.GetType(), name, 1) ?? Method(c.GetType(), name, 0) : Method(c.GetType(), name, 0);
                if (m == null) continue;
                object r = Invoke(c, m, m.GetParameters().Length == 1 ? new[] { arg } : null);
                if (r is IEnumerator e) StartCoroutine(mb, e);
            }
        }

        // ---- activation ----
        static void Walk(GameObject g, List<GameObject> into)
        {
            into.Add(g);
            foreach (Transform t in g.transform.children) Walk(t.gameObject, into);
        }

        // Applies a change (SetActive, parent) and sends Awake/OnEnable or OnDisable to objects whose
        // activeInHierarchy changed; deactivated objects lose their coroutines.
        internal static void ChangeHierarchy(GameObject root, Action change)
        {
            var tree = new List<GameObject>();
            Walk(root, tree);
            var was = tree.ConvertAll(g => g.activeInHierarchy);
            change();
            for (int i = 0; i < tree.Count; i++)
            {
                GameObject g = tree[i];
                bool now = g.activeInHierarchy;
                if (was[i] == now || g.destroyed) continue;
                foreach (Component c in g.components.ToArray())
                {
                    if (now)
                    {
                        if (!c.awoken) Wake(c);
                        else if (c is Behaviour b && b.isEnabled && g.activeInHierarchy) Call(c, "OnEnable");
                    }
                    else
                    {
                        if (c.awoken && c is Behaviour b && b.isEnabled) Call(c, "OnDisable");
                        if (c is MonoBehaviour mb) StopCoroutines(mb);
                    }
                }
            }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (owner.destroyed || owner.go == null || !owner.go.activeInHierarchy)
            {
                Log?.Invoke("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            co.lastFrame = Time.frameCount;
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { LogException(e); more = false; }
            if (!more || co.done)
            {
                bool finished = !co.done;
                co.done = true;
                coroutines.Remove(co);
                // Routines waiting on this one go on at once, as in Unity.
                if (finished)
                    foreach (Coroutine waiter in coroutines.ToArray())
                        if (!waiter.done && ReferenceEquals(waiter.wait, co)) Step(waiter);
                return;
            }
            object y = co.routine.Current;
            if (y is IEnumerator nested) y = StartCoroutine(co.owner, nested);
            if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
            co.wait = y;
        }

        static bool Ready(Coroutine co)
        {
            switch (co.wait)
            {
                case WaitForEndOfFrame _: return false;
                case WaitForSeconds _: return Time.time >= co.resumeAt;
                case AsyncOperation op: return op.done;
                case Coroutine other: return other.done;
                default: return true; // null or any plain value: the next frame
            }
        }

        static void StepCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.go.activeInHierarchy) { co.done = true; coroutines.Remove(co); continue; }
                if (endOfFrame) { if (co.wait is WaitForEndOfFrame) Step(co); }
                else if (co.lastFrame != Time.frameCount && Ready(co)) Step(co);
            }
        }

        static void StopCoroutines(MonoBehaviour b)
        {
            foreach (Coroutine co in coroutines.ToArray())
                if (ReferenceEquals(co.owner, b)) { co.done = true; coroutines.Remove(co); }
        }

        // ---- invokes (scaled time) ----
        internal static void AddInvoke(MonoBehaviour b, string method, float time, float repeat)
        {
            invokes.Add(new InvokeEntry { owner = b, method = method, at = Time.time + time, repeat = repeat });
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.ToArray())
            {
                if (e.owner.destroyed) { invokes.Remove(e); continue; }
                if (!e.owner.go.activeInHierarchy || Time.time < e.at - 1e-5f) continue;
                if (e.repeat > 0) e.at += e.repeat; else invokes.Remove(e);
                Call(e.owner, e.method);
            }
        }

        // ---- destroy ----
        internal static void QueueDestroy(Object o, float t) { destroys.Add((o, Time.time + t)); if (t <= 0) o.dying = true; }

        static void RunDestroys()
        {
            for (int i = 0; i < destroys.Count; i++)
            {
                if (destroys[i].at > Time.time + 1e-5f) continue;
                Object o = destroys[i].obj;
                destroys.RemoveAt(i);
                DestroyNow(o);
                i = -1; // destroy messages may queue more
            }
        }

        static void DestroyNow(Object o)
        {
            if (o == null) return;
            if (o is GameObject g) DestroyTree(g, true);
            else if (o is Transform) Log?.Invoke("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (o is Component c)
            {
                bool live = c.awoken && c.go.activeInHierarchy;
                if (live && c is Behaviour b && b.isEnabled) Call(c, "OnDisable");
                if (c.awoken) Call(c, "OnDestroy");
                c.destroyed = true;
                c.go.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static void DestroyTree(GameObject g, bool detach)
        {
            if (g.destroyed) return;
            bool wasActive = g.activeInHierarchy;
            foreach (Transform child in g.transform.children.ToArray()) DestroyTree(child.gameObject, false);
            foreach (Component c in g.components.ToArray())
            {
                if (c.awoken)
                {
                    if (wasActive && c is Behaviour b && b.isEnabled) Call(c, "OnDisable");
                    Call(c, "OnDestroy");
                }
                c.destroyed = true;
            }
            if (detach) g.transform.SetParentRaw(null);
            g.destroyed = true;
            objects.Remove(g);
        }

        // ---- scenes ----
        internal static AsyncOperation QueueLoad(string name, bool additive)
        {
            var op = new AsyncOperation();
            loads.Add((name, additive, op));
            return op;
        }

        // Loads asked for before this point: a single load destroys all but DontDestroyOnLoad roots, then the builder runs.
        static void RunLoads()
        {
            var now = loads.ToArray();
            loads.Clear();
            foreach (var (name, additive, op) in now)
            {
                if (name == null || !scenes.TryGetValue(name, out Action build))
                {
                    Log?.Invoke("Scene '" + name + "' couldn't be loaded: no scene of that name is registered.");
                    op.done = true;
                    continue;
                }
                if (!additive)
                {
                    foreach (GameObject g in objects.ToArray())
                        if (!g.destroyed && g.transform.parent == null && !g.dontDestroy) DestroyTree(g, true);
                    Application.loadedLevelName = name;
                }
                Log?.Invoke("Scene " + name + (additive ? " (additive)" : ""));
                try { build(); } catch (Exception e) { LogException(e); }
                op.done = true;
            }
        }

        // ---- Instantiate ----
        // A deep copy of a GameObject's tree (or a Component's object): same component types, serialized
        // fields copied, references into the tree pointed at the copies, then Awake on the active copies.
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null) return original.ShallowCopy();

            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component, Component)>();
            GameObject root = CopyTree(src, null, map, pairs);
            root.name = src.name + "(Clone)";
            if (src.prefab) root.active = true;
            root.transform.localPosition = position ?? src.transform.position;
            root.transform.localRotation = rotation ?? src.transform.rotation;
            root.transform.localScale = src.transform.localScale;
            foreach (var (from, to) in pairs) CopyFields(from, to, map);

            var tree = new List<GameObject>();
            Walk(root, tree);
            foreach (GameObject g in tree)
                foreach (Component c in g.components.ToArray()) Wake(c);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var g = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            g.active = src.active;
            map[src] = g;
            map[src.transform] = g.transform;
            g.transform.SetParentRaw(parent);
            g.transform.localPosition = src.transform.localPosition;
            g.transform.localRotation = src.transform.localRotation;
            g.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var n = (Component)New(c.GetType());
                g.Attach(n);
                map[c] = n;
                pairs.Add((c, n));
            }
            foreach (Transform child in src.transform.children.ToArray()) CopyTree(child.gameObject, g.transform, map, pairs);
            return g;
        }

        static object New(Type t)
        {
            try { return Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { return RuntimeHelpers.GetUninitializedObject(t); }
        }

        const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // Project classes: Unity's serialized fields. UnityEngine classes: all their instance fields.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                bool engine = t.Namespace == "UnityEngine";
                foreach (FieldInfo f in t.GetFields(FieldFlags))
                {
                    if (f.IsLiteral) continue;
                    object v = f.GetValue(from);
                    if (Serializable(f.FieldType, 0)) { if (engine || Serialized(f, 0)) f.SetValue(to, Copy(v, map, 0)); }
                    else if (engine) f.SetValue(to, LooseCopy(v));
                }
            }
        }

        /// <summary>Unity's rule: a field it serializes (and Instantiate copies).</summary>
        public static bool Serialized(FieldInfo f, int depth = 0) =>
            !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsNotSerialized &&
            (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Serializable(f.FieldType, depth);

        static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        // The field types Unity serializes.
        static bool Serializable(Type t, int depth)
        {
            if (depth > 7) return false;
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray || IsList(t))
            {
                Type e = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                return (!t.IsArray || t.GetArrayRank() == 1) && !e.IsArray && !IsList(e) && Serializable(e, depth + 1);
            }
            if (t.Namespace == "UnityEngine") return t.IsValueType;
            if (t.IsGenericType || t.IsAbstract || t.IsInterface || t.IsPointer) return false;
            if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
            return (t.Attributes & TypeAttributes.Serializable) != 0;
        }

        // A serialized value: engine objects remapped into the copy, collections and [Serializable] data copied.
        static object Copy(object v, Dictionary<Object, Object> map, int depth)
        {
            // A null value stays null in the copy, whatever the field's type. Unity's serializer
            // does not keep null in a field of a [Serializable] class type, so Unity's clone gets
            // a new instance there instead.
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            Type vt = v.GetType();
            if (vt.IsPrimitive || vt.IsEnum || v is string) return v;
            if (vt.IsArray)
            {
                var a = (Array)v;
                Array r = Array.CreateInstance(vt.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(Copy(a.GetValue(i), map, depth + 1), i);
                return r;
            }
            if (IsList(vt))
            {
                var r = (IList)Activator.CreateInstance(vt);
                foreach (object item in (IList)v) r.Add(Copy(item, map, depth + 1));
                return r;
            }
            if (vt.IsValueType && vt.Namespace == "UnityEngine") return v;
            if (depth > 7) return null;
            object n = New(vt);
            for (Type t = vt; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(FieldFlags))
                    if (Serialized(f, depth + 1)) f.SetValue(n, Copy(f.GetValue(v), map, depth + 1));
            return n;
        }

        // Engine-side state Unity would not serialize: collections are copied, anything else shared.
        static object LooseCopy(object v)
        {
            if (v == null || v is string) return v;
            if (v is Array a) return a.Clone();
            if (v is IEnumerable)
                foreach (ConstructorInfo c in v.GetType().GetConstructors())
                {
                    ParameterInfo[] ps = c.GetParameters();
                    if (ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(v)) return c.Invoke(new[] { v });
                }
            return v;
        }
    }
}
