// Stand-in for UnityEngine's Object, GameObject, Component, Behaviour, MonoBehaviour and the script attributes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objName = "";
        internal bool destroyed;
        internal bool dying;   // Destroy without delay asked this frame: no more Start or frame messages

        public Object() { }

        // A component's name is its object's name.
        public string name
        {
            get { var c = this as Component; return c != null && c.go != null ? c.go.name : objName; }
            set { var c = this as Component; if (c != null && c.go != null) c.go.name = value; else objName = value; }
        }

        // A destroyed object equals null, as in Unity.
        static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            if (Dead(a) || Dead(b)) return Dead(a) && Dead(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override bool Equals(object o) => o is Object other ? this == other : (o == null && destroyed);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";

        // Destroys take effect at the end of the frame (t seconds later in scaled time).
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (!Dead(obj)) Engine.QueueDestroy(obj, t); }
        public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
        public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            go.dontDestroy = true;
            // A scene load keeps marked root objects only, as in Unity 5.
            if (go.transform.parent != null) Debug.Log("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
        }

        // Deep copies (see Engine.Clone).
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Engine.Clone(original, position, rotation);
        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, null);

        internal Object ShallowCopy() { var o = (Object)MemberwiseClone(); o.destroyed = false; return o; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool dontDestroy;
        internal bool prefab;
        readonly Transform tr;

        /// <summary>
        /// Any string is accepted as a tag in this stub, unlike Unity, which throws when the tag is
        /// not defined in the tag manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }

        public GameObject(string name)
        {
            this.name = name;
            tr = new Transform();
            Attach(tr);
            Engine.Register(this);
        }

        public Transform transform => tr;
        public GameObject gameObject => this;

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (tr.parent == null || tr.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            Engine.ChangeHierarchy(this, () => active = value);
        }

        internal void Attach(Component c) { c.go = this; components.Add(c); }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            // Awake at once on an active object; an inactive one wakes it on activation.
            if (activeInHierarchy) Engine.Wake(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t) return t;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components) if (c is T t) list.Add(t);
            return list.ToArray();
        }

        // Only active objects are searched (Unity's includeInactive = false); depth first, self first.
        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            Collect(this, list, includeInactive);
            return list.ToArray();
        }

        static void Collect<T>(GameObject g, List<T> list, bool includeInactive)
        {
            if (!includeInactive && !g.activeInHierarchy) return;
            foreach (Component c in g.components) if (c is T t) list.Add(t);
            foreach (Transform child in g.tr.children) Collect(child.gameObject, list, includeInactive);
        }

        // Calls the named method (any visibility) on every script of an active object; no receiver is fine.
        public void SendMessage(string methodName) { Engine.Send(this, methodName, false, null); }
        public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, true, value); }

        // First active object with that tag.
        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that no object carries finds nothing and gives null in this stub, unlike
            // Unity, which throws when the tag is not defined.
            foreach (GameObject g in Engine.AllGameObjects)
                if (g.tag == tag && g.activeInHierarchy) return g;
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started;

        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        public string tag { get => go.tag; set => go.tag = value; }

        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                bool live = go != null && go.activeInHierarchy && awoken;
                isEnabled = value;
                if (live) Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }

        /// <summary>
        /// This is internal in this stub, so scripts cannot read it, unlike Unity, which exposes
        /// isActiveAndEnabled publicly on every Behaviour.
        /// </summary>
        internal bool isActiveAndEnabled => isEnabled && go != null && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Debug.Log(message); }

        // Runs the routine at once up to its first yield; null when the object is inactive, as in Unity.
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        /// <summary>
        /// The menu path is ignored in this stub, unlike Unity, which uses it to place the script
        /// in the editor's Component menu.
        /// </summary>
        public AddComponentMenu(string menuName) { }
    }
}
