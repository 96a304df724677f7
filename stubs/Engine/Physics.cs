// Stand-in for Unity's physics. Nothing is simulated: bodies keep the velocity and forces they are
// given, less their drag, and do not move by themselves. The player reports contacts between objects (Touch/Part),
// which become the collision or trigger messages on both sides, 3D or 2D after their colliders.
// A ray cast down from above hits the highest collider whose box covers the point.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    public enum ForceMode2D { Force, Impulse }
    [Flags] public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezePosition = 3, FreezeAll = 7 }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1, drag;
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public void AddForce(Vector3 f) => AddForce(f, ForceMode.Force);
        public void AddForce(Vector3 f, ForceMode mode)
        {
            // Velocity changes at once here, while Unity stores the force and applies it at the
            // next physics step, so the velocity read right after the call is still the old one
            // there.
            switch (mode)
            {
                case ForceMode.Force: velocity += f * (Time.fixedDeltaTime / mass); break;
                case ForceMode.Acceleration: velocity += f * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += f / mass; break;
                default: velocity += f; break;
            }
        }
        public void Sleep() { velocity = Vector3.zero; angularVelocity = Vector3.zero; }
        public void WakeUp() { }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity, mass = 1, gravityScale = 1, drag;
        public RigidbodyConstraints2D constraints;
        public Vector2 position { get { return transform.position; } set { transform.position = value; } }
        public void AddForce(Vector2 f) => AddForce(f, ForceMode2D.Force);
        public void AddForce(Vector2 f, ForceMode2D mode)
        {
            velocity += mode == ForceMode2D.Force ? f * (Time.fixedDeltaTime / mass) : f / mass;
        }
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 c, Vector3 s) { center = c; size = s; }
        public Vector3 min => center - size / 2;
        public Vector3 max => center + size / 2;
    }

    public class Collider : Component
    {
        [SerializeField] bool _enabled = true;
        public bool enabled { get { return _enabled; } set { _enabled = value; } }
        public bool isTrigger;
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        protected virtual Vector3 Size => Vector3.one;
        protected virtual Vector3 Center => Vector3.zero;
        /// <summary>
        /// The box is only scaled and never grown by rotation, while Unity's bounds is the world
        /// axis-aligned box around the rotated collider.
        /// </summary>
        public Bounds bounds => new Bounds(transform.TransformPoint(Center), Vector3.Scale(transform.lossyScale, Size));
    }
    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        protected override Vector3 Size => size;
        protected override Vector3 Center => center;
    }
    public class SphereCollider : Collider
    {
        public Vector3 center; public float radius = 0.5f;
        /// <summary>
        /// Each axis scales the diameter on its own here, while in Unity a sphere stays round and
        /// is scaled by its largest axis.
        /// </summary>
        protected override Vector3 Size => Vector3.one * radius * 2;
        protected override Vector3 Center => center;
    }

    public class Collider2D : Component
    {
        [SerializeField] bool _enabled = true;
        public bool enabled { get { return _enabled; } set { _enabled = value; } }
        public bool isTrigger;
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
    }
    public class BoxCollider2D : Collider2D { public Vector2 size = Vector2.one, offset; }

    public struct ContactPoint { public Vector3 point, normal; }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Rigidbody rigidbody => collider.attachedRigidbody;
        public ContactPoint[] contacts;
    }
    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Rigidbody2D rigidbody => collider.attachedRigidbody;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 o, Vector3 d) { origin = o; direction = d.normalized; }
    }
    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform => collider != null ? collider.transform : null;
        public Rigidbody rigidbody => collider != null ? collider.attachedRigidbody : null;
    }

    public static class Physics
    {
        /// <summary>The height screen rays start from.</summary>
        public const float RayHeight = 50;
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        internal static readonly string[] LayerNames = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "ground", "player", "ball", "box", "wall", "head" };

        /// <summary>
        /// Unity's overloads without a mask skip the Ignore Raycast layer, while here every layer
        /// can be hit.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray, out hit, float.PositiveInfinity, -1);
        public static bool Raycast(Ray ray, out RaycastHit hit, float max) => Raycast(ray, out hit, max, -1);
        public static bool Raycast(Ray ray, out RaycastHit hit, float max, int mask)
        {
            hit = new RaycastHit();
            float best = float.NegativeInfinity;
            foreach (var go in Engine.AllObjects())
            {
                if (!go.activeInHierarchy || (mask & (1 << go.layer)) == 0) continue;
                foreach (var c in go.GetComponents<Collider>())
                {
                    if (!c.enabled) continue;
                    var b = c.bounds;
                    var p = ray.origin;
                    // Only the origin's x and z are read, so the ray's direction never matters
                    // here, unlike Unity's casts along it.
                    if (p.x < b.min.x || p.x > b.max.x || p.z < b.min.z || p.z > b.max.z) continue;
                    float top = b.max.y;
                    float dist = p.y - top;
                    if (dist < 0 || dist > max || top <= best) continue;
                    best = top;
                    hit = new RaycastHit { point = new Vector3(p.x, top, p.z), normal = Vector3.up, distance = dist, collider = c };
                }
            }
            return hit.collider != null;
        }

        /// <summary>Each fixed step a body's drag slows it, as Unity's does.</summary>
        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            foreach (var go in Engine.AllObjects())
            {
                if (!go.activeInHierarchy) continue;
                var rb = go.GetComponent<Rigidbody>();
                if (rb != null && rb.drag > 0) rb.velocity *= Mathf.Clamp01(1 - rb.drag * dt);
                var rb2 = go.GetComponent<Rigidbody2D>();
                if (rb2 != null && rb2.drag > 0) rb2.velocity *= Mathf.Clamp01(1 - rb2.drag * dt);
            }
        }

        /// <summary>The player's report that two objects touched (enter) or parted.</summary>
        public static void Contact(GameObject a, GameObject b, bool enter)
        {
            var a2 = a.GetComponent<Collider2D>(); var b2 = b.GetComponent<Collider2D>();
            // Messages go out here with no rigidbody on either side, while Unity sends collision
            // and trigger events only when at least one of the two objects has one.
            if (a2 != null && b2 != null)
            {
                bool trigger = a2.isTrigger || b2.isTrigger;
                string m = trigger ? (enter ? "OnTriggerEnter2D" : "OnTriggerExit2D") : (enter ? "OnCollisionEnter2D" : "OnCollisionExit2D");
                Deliver(a, m, trigger ? (object)b2 : Coll2D(b2));
                Deliver(b, m, trigger ? (object)a2 : Coll2D(a2));
                return;
            }
            var a3 = a.GetComponent<Collider>(); var b3 = b.GetComponent<Collider>();
            if (a3 == null || b3 == null) throw new ArgumentException("both objects need a collider of one kind: " + a.name + ", " + b.name);
            bool trig = a3.isTrigger || b3.isTrigger;
            string n = trig ? (enter ? "OnTriggerEnter" : "OnTriggerExit") : (enter ? "OnCollisionEnter" : "OnCollisionExit");
            Deliver(a, n, trig ? (object)b3 : Coll(b3, a));
            Deliver(b, n, trig ? (object)a3 : Coll(a3, b));
        }

        static Collision Coll(Collider other, GameObject self)
        {
            var point = (other.transform.position + self.transform.position) / 2;
            return new Collision
            {
                collider = other,
                contacts = new[] { new ContactPoint { point = point, normal = (self.transform.position - other.transform.position).normalized } }
            };
        }
        static Collision2D Coll2D(Collider2D other) => new Collision2D { collider = other };
        static void Deliver(GameObject go, string method, object arg)
        {
            if (go.activeInHierarchy) Engine.Call(go, method, arg);
        }
    }
}
