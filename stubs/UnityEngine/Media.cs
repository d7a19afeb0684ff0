// Stand-in for UnityEngine's rendering, animation, audio and camera types: plain objects that keep state.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float depth { get; set; }
        // Set by the game (ScreenSizeCtl) but never read: the view stays a perspective one.
        public float orthographicSize { get; set; }

        // The enabled camera tagged MainCamera, else the first enabled camera.
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (GameObject go in Engine.AllGameObjects)
                {
                    if (go == null || !go.activeInHierarchy) continue;
                    Camera c = go.GetComponent<Camera>();
                    if (c == null || !c.enabled) continue;
                    if (go.tag == "MainCamera") return c;
                    if (first == null) first = c;
                }
                return first;
            }
        }

        // Half the view size (width, height) at distance z in front of the camera: a 60-degree field of view, the screen's aspect.
        Vector2 HalfSize(float z)
        {
            float h = Mathf.Abs(z) * (float)System.Math.Tan(30f * Mathf.Deg2Rad);
            return new Vector2(h * ((float)Screen.width / Screen.height), h);
        }

        // Viewport x, y in 0..1 across the view; z is the distance along the camera's forward axis.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            Vector2 half = HalfSize(local.z);
            float vx = half.x == 0 ? 0.5f : local.x / (2 * half.x) + 0.5f;
            float vy = half.y == 0 ? 0.5f : local.y / (2 * half.y) + 0.5f;
            return new Vector3(vx, vy, local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector2 half = HalfSize(position.z);
            var local = new Vector3((position.x - 0.5f) * 2 * half.x, (position.y - 0.5f) * 2 * half.y, position.z);
            return transform.position + transform.rotation * local;
        }
    }

    public class Renderer : Component
    {
        Material mat;

        public bool enabled { get; set; } = true;

        // As in Unity, reading material gives this renderer its own copy (made on first use).
        public Material material
        {
            get
            {
                if (mat == null || !ReferenceEquals(mat.owner, this))
                {
                    mat = mat == null ? new Material() : new Material(mat);
                    mat.owner = this;
                }
                return mat;
            }
            set { mat = value; }
        }
    }

    public class Material : Object
    {
        internal Renderer owner;

        public Material() { }
        public Material(Material source) { name = source.name; }

        // Properties are never read back, so they are not kept.
        public void SetColor(string propertyName, Color color) { }
        public void SetFloat(string propertyName, float value) { }
    }

    public class Texture : Object
    {
    }

    // The size is not kept: nothing reads it.
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { }
    }

    public enum PlayMode { StopSameLayer = 0 }
    public enum QueueMode { CompleteOthers = 0 }
    public enum WrapMode { Default = 0, Loop = 2 }

    // A clip's settings: every clip lasts 1 s unless set; looping clips play until replaced or stopped.
    public class AnimationState
    {
        internal AnimationState() { }
        public float length { get; set; } = 1f;
        public WrapMode wrapMode { get; set; } = WrapMode.Default;
        internal bool Ends => wrapMode == WrapMode.Default;
    }

    // One clip plays at a time (by Time.time); queued clips follow it in order.
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        readonly List<string> queue = new List<string>();
        string current;
        float currentStart;

        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState();
                return s;
            }
        }

        // Ends the current clip when its length is over and starts the queued one.
        void Advance()
        {
            while (current != null && this[current].Ends && Time.time >= currentStart + this[current].length)
            {
                float end = currentStart + this[current].length;
                current = null;
                if (queue.Count > 0)
                {
                    current = queue[0];
                    queue.RemoveAt(0);
                    currentStart = end;
                }
            }
        }

        public bool IsPlaying(string name) { Advance(); return current == name; }

        // A clip already playing is not rewound.
        public bool Play(string animation)
        {
            Advance();
            queue.Clear();
            if (current != animation)
            {
                current = animation;
                currentStart = Time.time;
            }
            return true;
        }

        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }

        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue, PlayMode mode)
        {
            Advance();
            if (current == null)
            {
                this.queue.Clear();
                current = animation;
                currentStart = Time.time;
            }
            else
                this.queue.Add(animation);
            return this[animation];
        }

        public void Stop()
        {
            current = null;
            queue.Clear();
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        readonly float time;

        internal AnimatorStateInfo(string state, float time) { this.state = state; this.time = time; }

        public float normalizedTime => time;

        // Matches the full path ("Base Layer.X") or the short name ("X").
        public bool IsName(string name) => state != null && Short(state) == Short(name);

        static string Short(string n) => n != null && n.StartsWith("Base Layer.") ? n.Substring("Base Layer.".Length) : n;
    }

    // Each layer is in one state; its normalizedTime grows by 1 per second (Time.time) since it began.
    public class Animator : Behaviour
    {
        readonly Dictionary<int, (string state, float start)> layers = new Dictionary<int, (string, float)>();

        public bool applyRootMotion { get; set; }
        public bool isHuman => false;
        public float speed { get; set; } = 1f;

        public void Play(string stateName) { Play(stateName, 0); }

        // The state already current keeps its time.
        public void Play(string stateName, int layer)
        {
            if (layer < 0) layer = 0;
            if (layers.TryGetValue(layer, out var l) && l.state == stateName) return;
            layers[layer] = (stateName, Time.time);
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            if (layer < 0) layer = 0;
            layers[layer] = (stateName, Time.time - normalizedTime / (speed == 0 ? 1 : speed));
        }

        public void CrossFade(string stateName, float transitionDuration, int layer) { Play(stateName, layer); }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            if (!layers.TryGetValue(layerIndex, out var l)) return new AnimatorStateInfo(null, 0f);
            return new AnimatorStateInfo(l.state, (Time.time - l.start) * speed);
        }
    }

    public class AudioClip : Object
    {
        public float length { get; set; } = 1f;
    }

    // Plays from Play until Stop; a non-looping clip ends after its length (unscaled time).
    public class AudioSource : Behaviour
    {
        bool playing;
        float started;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }

        public bool isPlaying
        {
            get
            {
                if (playing && !loop && clip != null && Time.realtimeSinceStartup >= started + clip.length)
                    playing = false;
                return playing;
            }
        }

        public void Play() { playing = true; started = Time.realtimeSinceStartup; }
        public void Stop() { playing = false; }
    }

    public class GUIText : Behaviour
    {
        public string text { get; set; }
        public Color color { get; set; } = Color.white;
    }
}
