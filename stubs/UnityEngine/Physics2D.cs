// Stand-in for the engine's 2D physics (Rigidbody2D, the 2D colliders, Physics2D, LayerMask),
// kept plain: bodies move by velocity, forces and gravity at each fixed step; colliders are
// axis-aligned boxes scaled by their transform; dynamic bodies are pushed out of solid colliders;
// overlaps send the trigger and collision messages once on entry and once on exit.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        Vector2 force, m_Velocity;
        RigidbodyType2D m_BodyType;

        /// <summary>A Static body has no velocity: making a body Static stops it, and writes are ignored.</summary>
        public Vector2 velocity { get => m_Velocity; set { if (m_BodyType != RigidbodyType2D.Static) m_Velocity = value; } }
        public float gravityScale { get; set; } = 1f;
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public RigidbodyType2D bodyType { get => m_BodyType; set { m_BodyType = value; if (value == RigidbodyType2D.Static) m_Velocity = Vector2.zero; } }
        public bool isKinematic { get => bodyType == RigidbodyType2D.Kinematic; set => bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
        public Vector2 position { get => transform.position; set => transform.position = new Vector3(value.x, value.y, transform.position.z); }

        public void AddForce(Vector2 f) => AddForce(f, ForceMode2D.Force);
        public void AddForce(Vector2 f, ForceMode2D mode)
        {
            if (bodyType != RigidbodyType2D.Dynamic) return;
            if (mode == ForceMode2D.Impulse) velocity += f / mass;
            else force += f;
        }

        internal void Integrate(float dt)
        {
            if (bodyType == RigidbodyType2D.Dynamic)
            {
                velocity += (Physics2D.gravity * gravityScale + force / mass) * dt;
                velocity *= 1f / (1f + drag * dt);
            }
            force = Vector2.zero;
            if (bodyType != RigidbodyType2D.Static) transform.position += (Vector3)(velocity * dt);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }

        /// <summary>The body this collider moves with: on its object or the nearest parent.</summary>
        public Rigidbody2D attachedRigidbody
        {
            get => GetComponentInParent<Rigidbody2D>();
        }

        internal virtual Vector2 LocalSize => Vector2.one;
        internal virtual Vector2 LocalCenter => Vector2.zero;

        /// <summary>The local box turned into world space: the bounds of its four corners.</summary>
        public Bounds bounds
        {
            get
            {
                Vector2 h = LocalSize * 0.5f;
                Vector2 min = new Vector2(float.MaxValue, float.MaxValue), max = -min;
                for (int i = 0; i < 4; i++)
                {
                    Vector2 p = transform.TransformPoint(offset + LocalCenter + new Vector2(i % 2 == 0 ? -h.x : h.x, i < 2 ? -h.y : h.y));
                    min = new Vector2(Math.Min(min.x, p.x), Math.Min(min.y, p.y));
                    max = new Vector2(Math.Max(max.x, p.x), Math.Max(max.y, p.y));
                }
                return new Bounds((min + max) * 0.5f, max - min);
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        internal override Vector2 LocalSize => size;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        /// <summary>
        /// A circle is handled as its square bounding box here, for overlaps, push-out and
        /// raycasts; Unity tests the round shape.
        /// </summary>
        internal override Vector2 LocalSize => new Vector2(radius * 2, radius * 2);
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points { get; set; } = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };
        /// <summary>
        /// A polygon is handled as the axis-aligned box around its points; Unity tests the
        /// polygon's actual outline.
        /// </summary>
        internal override Vector2 LocalSize => new Vector2(points.Max(p => p.x) - points.Min(p => p.x), points.Max(p => p.y) - points.Min(p => p.y));
        internal override Vector2 LocalCenter => new Vector2(points.Max(p => p.x) + points.Min(p => p.x), points.Max(p => p.y) + points.Min(p => p.y)) * 0.5f;
        internal override void Cloned() => points = (Vector2[])points.Clone();
    }

    public class HingeJoint2D : Behaviour
    {
        /// <summary>
        /// The joint only stores the body; this stub applies no hinge constraint, whereas Unity's
        /// HingeJoint2D holds the two bodies together at its anchor.
        /// </summary>
        public Rigidbody2D connectedBody { get; set; }
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
    }

    public struct RaycastHit2D
    {
        internal float distance;
        public Collider2D collider { get; internal set; }
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public struct LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

        public int value { get; set; }
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };

        /// <summary>Built-in layers keep their numbers; any other name gets the next free layer from 8.</summary>
        public static int NameToLayer(string layerName)
        {
            int i = names.IndexOf(layerName);
            if (i >= 0) return i;
            // An unknown name is registered here as a new layer, so it gives -1 only once 32
            // layers are taken. Unity returns -1 for any name not defined in the project's layers,
            // and GetMask then leaves that name out.
            if (names.Count >= 32) return -1;
            names.Add(layerName);
            return names.Count - 1;
        }

        public static int GetMask(params string[] layerNames) => layerNames.Aggregate(0, (m, n) => m | 1 << NameToLayer(n));
    }

    public static class Physics2D
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        public static Vector2 gravity { get; set; } = new Vector2(0, -9.81f);

        const float Contact = 0.01f;
        static Dictionary<(int, int), (Collider2D a, Collider2D b, bool trigger)> contacts = new Dictionary<(int, int), (Collider2D, Collider2D, bool)>();

        static Collider2D[] LiveColliders() =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabledFlag).ToArray();

        internal static void Reset() => contacts.Clear();

        internal static void Step(float dt)
        {
            Rigidbody2D[] bodies = Engine.objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<Rigidbody2D>()).ToArray();
            foreach (var body in bodies) body.Integrate(dt);

            Collider2D[] colliders = LiveColliders();
            foreach (var body in bodies.Where(b => b.bodyType == RigidbodyType2D.Dynamic))
                foreach (var mine in colliders.Where(c => !c.isTrigger && c.attachedRigidbody == body))
                    foreach (var other in colliders)
                        if (!other.isTrigger && other.attachedRigidbody != body) PushOut(body, mine, other);

            var now = new Dictionary<(int, int), (Collider2D a, Collider2D b, bool trigger)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    // A Static body touches nothing but Dynamic bodies, as a collider without a body does.
                    if (ra != null && ra.bodyType == RigidbodyType2D.Static) ra = null;
                    if (rb != null && rb.bodyType == RigidbodyType2D.Static) rb = null;
                    if ((ra == null && rb == null) || (ra != null && ra == rb)) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger && (ra == null || ra.bodyType != RigidbodyType2D.Dynamic) && (rb == null || rb.bodyType != RigidbodyType2D.Dynamic)) continue;
                    if (Overlaps(a.bounds, b.bounds, Contact)) now[(a.id, b.id)] = (a, b, trigger);
                }

            var before = contacts;
            contacts = now;
            // Only Enter and Exit are sent. This stub never sends OnTriggerStay2D or
            // OnCollisionStay2D, which Unity sends each step while the contact lasts.
            foreach (var pair in before) if (!now.ContainsKey(pair.Key)) Notify(pair.Value, "Exit");
            foreach (var pair in now) if (!before.ContainsKey(pair.Key)) Notify(pair.Value, "Enter");
        }

        static void PushOut(Rigidbody2D body, Collider2D mine, Collider2D other)
        {
            Bounds a = mine.bounds, b = other.bounds;
            if (!Overlaps(a, b, 0)) return;
            float left = b.max.x - a.min.x, right = a.max.x - b.min.x, down = b.max.y - a.min.y, up = a.max.y - b.min.y;
            float px = left < right ? left : -right, py = down < up ? down : -up;
            // The push-out only moves the body out along the shallower axis and zeroes the
            // velocity that points into the surface. No friction or bounciness acts here, whereas
            // Unity's contacts apply the friction and bounciness of the physics materials.
            Vector2 v = body.velocity;
            if (Math.Abs(px) < Math.Abs(py))
            {
                body.transform.position += new Vector3(px, 0, 0);
                if (Math.Sign(v.x) == -Math.Sign(px)) body.velocity = new Vector2(0, v.y);
            }
            else
            {
                body.transform.position += new Vector3(0, py, 0);
                if (Math.Sign(v.y) == -Math.Sign(py)) body.velocity = new Vector2(v.x, 0);
            }
        }

        static bool Overlaps(Bounds a, Bounds b, float slack) =>
            a.min.x < b.max.x + slack && b.min.x < a.max.x + slack && a.min.y < b.max.y + slack && b.min.y < a.max.y + slack;

        /// <summary>Sends OnTrigger{phase}2D or OnCollision{phase}2D to both sides still standing.</summary>
        static void Notify((Collider2D a, Collider2D b, bool trigger) pair, string phase)
        {
            Deliver(pair.a, pair.b, pair.trigger, phase);
            Deliver(pair.b, pair.a, pair.trigger, phase);
        }

        static void Deliver(Collider2D self, Collider2D other, bool trigger, string phase)
        {
            if (self.destroyed || !self.owner.activeInHierarchy) return;
            object arg = trigger ? other : (object)new Collision2D { collider = other };
            string message = (trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
            var receivers = new List<GameObject> { self.owner };
            Rigidbody2D body = self.attachedRigidbody;
            if (body != null && body.owner != self.owner) receivers.Add(body.owner);
            foreach (var go in receivers)
                foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
                    if (!mb.destroyed) Engine.Call(mb, message, arg, true);
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask = DefaultRaycastLayers) =>
            RaycastAll(origin, direction, distance, layerMask).FirstOrDefault();

        /// <summary>Every collider on the ray, triggers included, nearest first; one that holds the origin is hit at 0.</summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            Vector2 d = direction.normalized;
            var hits = new List<RaycastHit2D>();
            foreach (var c in LiveColliders())
            {
                if ((layerMask & 1 << c.owner.layer) == 0) continue;
                Bounds b = c.bounds;
                float enter = 0, exit = distance;
                bool hit = true;
                for (int axis = 0; axis < 2 && hit; axis++)
                {
                    float o = axis == 0 ? origin.x : origin.y, dir = axis == 0 ? d.x : d.y;
                    float min = axis == 0 ? b.min.x : b.min.y, max = axis == 0 ? b.max.x : b.max.y;
                    if (Math.Abs(dir) < 1e-8f) { hit = o >= min && o <= max; continue; }
                    float t1 = (min - o) / dir, t2 = (max - o) / dir;
                    if (t1 > t2) (t1, t2) = (t2, t1);
                    enter = Math.Max(enter, t1);
                    exit = Math.Min(exit, t2);
                    hit = enter <= exit;
                }
                if (hit) hits.Add(new RaycastHit2D { collider = c, distance = enter });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask = DefaultRaycastLayers) =>
            Raycast(start, end - start, (end - start).magnitude, layerMask);
    }
}
