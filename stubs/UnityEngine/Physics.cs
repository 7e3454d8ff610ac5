// Stand-in for the Unity engine: axis-aligned 2D and 3D boxes, rays, bodies and contacts, and the
// orthographic camera that turns screen points into world points.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>An axis-aligned box: centre and half sizes.</summary>
    internal struct Box
    {
        public Vector3 centre, half;
        /// <summary>
        /// Ignores the transform's rotation, so every box stays axis-aligned; in Unity a
        /// BoxCollider2D or BoxCollider turns with its transform.
        /// </summary>
        public Box(Transform t, Vector3 offset, Vector3 size)
        {
            var s = t.worldScale;
            centre = t.position + offset;
            half = new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), Mathf.Abs(size.z * s.z)) / 2;
        }
        public bool Holds(Vector3 p) => Mathf.Abs(p.x - centre.x) <= half.x && Mathf.Abs(p.y - centre.y) <= half.y;
        /// <summary>How far the boxes overlap on x and y (negative when apart).</summary>
        public Vector2 Overlap(Box o) => new Vector2(half.x + o.half.x - Mathf.Abs(centre.x - o.centre.x), half.y + o.half.y - Mathf.Abs(centre.y - o.centre.y));

        /// <summary>Where along origin + t * direction, t from 0 to max, the ray first meets the
        /// box (0 when it starts inside); null when it misses. dims is 2 or 3.</summary>
        public float? Hit(Vector3 origin, Vector3 direction, float max, int dims)
        {
            float t0 = 0, t1 = max;
            for (int i = 0; i < dims; i++)
            {
                float o = i == 0 ? origin.x : i == 1 ? origin.y : origin.z;
                float d = i == 0 ? direction.x : i == 1 ? direction.y : direction.z;
                float c = i == 0 ? centre.x : i == 1 ? centre.y : centre.z;
                float h = i == 0 ? half.x : i == 1 ? half.y : half.z;
                if (d == 0) { if (Mathf.Abs(o - c) > h) return null; continue; }
                float a = (c - h - o) / d, b = (c + h - o) / d;
                t0 = MathF.Max(t0, MathF.Min(a, b));
                t1 = MathF.Min(t1, MathF.Max(a, b));
                if (t0 > t1) return null;
            }
            return t0;
        }
    }

    public class Collider2D : Behaviour
    {
        bool trigger;
        /// <summary>Setting it starts this collider's contacts afresh.</summary>
        public bool isTrigger
        {
            get => trigger;
            set { trigger = value; Physics2D.contacts.RemoveAll(p => p.a == this || p.b == this); }
        }
        internal virtual Box Box() => new Box(transform, Vector3.zero, Vector3.zero);
        internal bool live => enabled && !destroyed && gameObject.inScene && gameObject.activeInHierarchy;
        internal Rigidbody2D body
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                {
                    var r = t.GetComponent<Rigidbody2D>();
                    if (r != null) return r;
                }
                return null;
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
        internal override Box Box() => new Box(transform, offset, size);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public float mass = 1;
        Vector2 force;
        public void AddForce(Vector2 f) => force += f;

        /// <summary>
        /// Only this object's own BoxCollider2D is pushed out, and only from solid colliders
        /// without a Rigidbody2D; in Unity dynamic bodies also collide with each other.
        /// </summary>
        internal void Step()
        {
            velocity += (Physics2D.gravity * gravityScale + force / mass) * Time.deltaTime;
            force = Vector2.zero;
            transform.position += (Vector3)(velocity * Time.deltaTime);
            var own = GetComponent<BoxCollider2D>();
            if (own == null || own.isTrigger || !own.live) return;
            foreach (var wall in Physics2D.Colliders().Where(c => !c.isTrigger && c.body == null))
            {
                Box me = own.Box(), other = wall.Box();
                var o = me.Overlap(other);
                if (o.x <= 0 || o.y <= 0) continue;
                // Pushed out along the shallower axis; a speed into the box stops.
                if (o.x < o.y)
                {
                    float side = me.centre.x < other.centre.x ? -1 : 1;
                    transform.position += new Vector3(side * o.x, 0, 0);
                    if (velocity.x * side < 0) velocity.x = 0;
                }
                else
                {
                    float side = me.centre.y < other.centre.y ? -1 : 1;
                    transform.position += new Vector3(0, side * o.y, 0);
                    if (velocity.y * side < 0) velocity.y = 0;
                    // Resting on the box: friction (Unity's default 0.4) slows x toward 0.
                    if (side > 0) velocity.x = MathF.Sign(velocity.x) * MathF.Max(0, Mathf.Abs(velocity.x) - 0.4f * 9.81f * gravityScale * Time.deltaTime);
                }
            }
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform => collider == null ? null : collider.transform;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        internal static readonly List<(Collider2D a, Collider2D b, bool trigger)> contacts = new List<(Collider2D, Collider2D, bool)>();

        internal static List<Collider2D> Colliders() =>
            GameObject.Active.SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.live).ToList();

        static RaycastHit2D Cast(Vector2 origin, Vector2 direction, float max, int layerMask)
        {
            var hit = new RaycastHit2D();
            float best = float.PositiveInfinity;
            foreach (var c in Colliders())
                if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.Box().Hit(origin, direction, max, 2) is float t && t < best)
                {
                    best = t;
                    hit.collider = c;
                }
            return hit;
        }

        /// <summary>The box on a layer in the mask that the segment meets nearest to start.</summary>
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask) => Cast(start, end - start, 1, layerMask);
        /// <summary>A zero direction tests the point.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => Cast(origin, direction, float.PositiveInfinity, ~(1 << 2));

        /// <summary>Moves the bodies, then sends the messages of contacts that start or, for
        /// triggers, end.</summary>
        internal static void Step()
        {
            foreach (var body in GameObject.Active.Select(o => o.GetComponent<Rigidbody2D>()).Where(r => r != null).ToList())
                body.Step();
            var all = Colliders();
            var now = new List<(Collider2D a, Collider2D b, bool trigger)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    Rigidbody2D ra = a.body, rb = b.body;
                    if ((ra == null && rb == null) || ra == rb) continue;
                    var o = a.Box().Overlap(b.Box());
                    if (o.x >= -0.001f && o.y >= -0.001f) now.Add((a, b, a.isTrigger || b.isTrigger));
                }
            // Only enter messages and trigger exits are sent; Unity also sends OnCollisionExit2D
            // and the Stay messages each step.
            var started = now.Where(p => !contacts.Any(q => q.a == p.a && q.b == p.b)).ToList();
            var ended = contacts.Where(p => p.a.live && p.b.live && !now.Any(q => q.a == p.a && q.b == p.b)).ToList();
            contacts.Clear();
            contacts.AddRange(now);
            foreach (var p in started)
            {
                Tell(p.a, p.b, p.trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
                Tell(p.b, p.a, p.trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
            }
            foreach (var p in ended.Where(p => p.trigger))
            {
                Tell(p.a, p.b, "OnTriggerExit2D");
                Tell(p.b, p.a, "OnTriggerExit2D");
            }
        }

        /// <summary>To the collider's object and, where its body is on a parent, the body's object.</summary>
        static void Tell(Collider2D to, Collider2D other, string message)
        {
            object arg = message == "OnCollisionEnter2D" ? new Collision2D { collider = other } : other;
            var body = to.body;
            Engine.Send(to.gameObject, message, arg);
            if (body != null && body.gameObject != to.gameObject) Engine.Send(body.gameObject, message, arg);
        }
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
        internal Box Box() => new Box(transform, center, size);
    }

    /// <summary>
    /// direction is kept as given; Unity's Ray normalizes it, so here Physics.Raycast measures
    /// maxDistance in lengths of direction rather than in world units.
    /// </summary>
    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        /// <summary>The nearest 3D box the ray meets within the distance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            // Every BoxCollider on an active object is tested whatever its layer, and a ray that
            // starts inside a box hits it at distance 0; by default Unity skips the Ignore Raycast
            // layer, and its 3D raycasts miss colliders that contain the origin.
            hit = new RaycastHit();
            float best = float.PositiveInfinity;
            foreach (var c in GameObject.Active.SelectMany(o => o.components.OfType<BoxCollider>()).ToList())
                if (c.Box().Hit(ray.origin, ray.direction, maxDistance, 3) is float t && t < best)
                {
                    best = t;
                    hit.transform = c.transform;
                }
            return hit.transform != null;
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        /// <summary>The first active camera tagged "MainCamera".</summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>Orthographic: the screen's centre is at the camera's x and y.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 v)
        {
            float unit = 2 * orthographicSize / Screen.height;
            var p = transform.position;
            return new Vector3(p.x + (v.x - Screen.width / 2f) * unit, p.y + (v.y - Screen.height / 2f) * unit, p.z + v.z);
        }

        /// <summary>
        /// The ray starts at the camera's own z and always points along +z; Unity starts an
        /// orthographic ray on the near clip plane and points it along the camera's forward.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 v) => new Ray { origin = ScreenToWorldPoint(new Vector3(v.x, v.y, 0)), direction = new Vector3(0, 0, 1) };
    }
}
