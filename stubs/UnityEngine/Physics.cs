// Stand-in for UnityEngine's physics: sphere colliders, a flat ground collider, rigidbodies, contact messages and ray casts.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    // A plain Collider is the ground: the horizontal plane at its object's world y; anything below it is inside.
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        // The first Rigidbody on this object or a parent.
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody r = t.gameObject.GetComponent<Rigidbody>();
                    if (r != null) return r;
                }
                return null;
            }
        }
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        public Vector3 center { get; set; }

        internal Vector3 WorldCenter => transform.position + transform.rotation * Vector3.Scale(center, transform.lossyScale);

        internal float WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
            }
        }
    }

    // Kept state only: bodies are not moved by the simulation.
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }

        // A continuous force over one fixed step changes the kept velocity (mass 1).
        public void AddForce(Vector3 force) { velocity += force * Time.fixedDeltaTime; }
    }

    // What a body touched: the other collider and its object.
    public class Collision
    {
        internal Collision(Collider other) { collider = other; }
        public Collider collider { get; }
        public Transform transform => collider.transform;
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Collider collider { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;
    }

    public struct LayerMask
    {
        static readonly string[] names = { "Default", null, null, null, null, null, null, null, "AIRPLANE", "GROUP_1", "GROUP_2" };

        public static int NameToLayer(string layerName) => System.Array.IndexOf(names, layerName);
    }

    public static class Physics
    {
        // Pairs touching in the last step, order-insensitive, by reference.
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>(new PairComparer());

        class PairComparer : IEqualityComparer<(Collider, Collider)>
        {
            public bool Equals((Collider, Collider) p, (Collider, Collider) q) =>
                (ReferenceEquals(p.Item1, q.Item1) && ReferenceEquals(p.Item2, q.Item2)) ||
                (ReferenceEquals(p.Item1, q.Item2) && ReferenceEquals(p.Item2, q.Item1));
            public int GetHashCode((Collider, Collider) p) =>
                RuntimeHelpers.GetHashCode(p.Item1) ^ RuntimeHelpers.GetHashCode(p.Item2);
        }

        // Enabled colliders on live, active objects.
        static List<Collider> Live()
        {
            var list = new List<Collider>();
            foreach (GameObject go in new List<GameObject>(Engine.AllGameObjects))
            {
                if (go == null || !go.activeInHierarchy) continue;
                foreach (Collider c in go.GetComponents<Collider>())
                    if (c != null && c.enabled) list.Add(c);
            }
            return list;
        }

        static bool Overlap(Collider a, Collider b)
        {
            var sa = a as SphereCollider;
            var sb = b as SphereCollider;
            if (sa != null && sb != null)
            {
                float r = sa.WorldRadius + sb.WorldRadius;
                return (sa.WorldCenter - sb.WorldCenter).sqrMagnitude <= r * r;
            }
            if (sa != null) return sa.WorldCenter.y - sa.WorldRadius <= b.transform.position.y;
            if (sb != null) return sb.WorldCenter.y - sb.WorldRadius <= a.transform.position.y;
            return false; // ground with ground
        }

        // Called by the frame loop once per fixed step, after FixedUpdate: sends trigger or collision
        // Enter (first step of contact) or Stay (later steps) to both objects of each overlapping pair.
        internal static void Step()
        {
            List<Collider> cols = Live();
            var bodies = cols.ConvertAll(c => c.attachedRigidbody);
            var now = new List<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
            {
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (ReferenceEquals(a.gameObject, b.gameObject)) continue;
                    if (bodies[i] != null && ReferenceEquals(bodies[i], bodies[j])) continue;
                    if (Overlap(a, b)) now.Add((a, b));
                }
            }

            var next = new HashSet<(Collider, Collider)>(new PairComparer());
            foreach (var p in now) next.Add(p);
            HashSet<(Collider, Collider)> before = touching;
            touching = next;

            foreach (var (a, b) in now)
            {
                bool enter = !before.Contains((a, b));
                if (a.isTrigger || b.isTrigger)
                {
                    string msg = enter ? "OnTriggerEnter" : "OnTriggerStay";
                    Send(a, msg, b);
                    Send(b, msg, a);
                }
                else
                {
                    string msg = enter ? "OnCollisionEnter" : "OnCollisionStay";
                    Send(a, msg, new Collision(b));
                    Send(b, msg, new Collision(a));
                }
            }
        }

        static void Send(Collider to, string msg, object arg)
        {
            if (to == null) return;
            GameObject go = to.gameObject;
            if (go != null && go.activeInHierarchy) go.SendMessage(msg, arg);
        }

        // Hits on sphere colliders and ground planes along the ray, nearest first. A ray starting
        // inside a shape does not hit it.
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
        {
            var hits = new List<RaycastHit>();
            if (direction.sqrMagnitude < 1e-12f) return hits.ToArray();
            Vector3 d = direction.normalized;
            foreach (Collider c in Live())
            {
                float t;
                if (c is SphereCollider s)
                {
                    Vector3 m = origin - s.WorldCenter;
                    float r = s.WorldRadius;
                    float cc = Vector3.Dot(m, m) - r * r;
                    if (cc <= 0) continue;
                    float bb = Vector3.Dot(m, d);
                    float disc = bb * bb - cc;
                    if (bb > 0 || disc < 0) continue;
                    t = -bb - Mathf.Sqrt(disc);
                }
                else
                {
                    float y = c.transform.position.y;
                    if (origin.y <= y || d.y >= 0) continue;
                    t = (y - origin.y) / d.y;
                }
                if (t < 0 || t > maxDistance) continue;
                hits.Add(new RaycastHit { point = origin + d * t, distance = t, collider = c });
            }
            hits.Sort((p, q) => p.distance.CompareTo(q.distance));
            return hits.ToArray();
        }
    }
}
