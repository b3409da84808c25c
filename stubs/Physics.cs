// Stand-in for Unity 4's physics and navigation (UnityEngine.Collider, BoxCollider,
// CharacterController, Rigidbody, Collision, ControllerColliderHit, RaycastHit, Physics,
// NavMeshAgent). Unity is not on this machine: this plain replacement gives each collider
// axis-aligned world bounds, answers queries against them, moves bodies by their velocity, keeps
// their solid colliders out of static solid ones, and sends the trigger and collision messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    internal struct Bounds
    {
        internal Vector3 min;
        internal Vector3 max;

        internal bool Intersects(Bounds o)
        {
            return min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y && min.z <= o.max.z && max.z >= o.min.z;
        }

        internal bool Contains(Vector3 p)
        {
            return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
        }

        internal Vector3 Closest(Vector3 p)
        {
            return new Vector3(Mathf.Clamp(p.x, min.x, max.x), Mathf.Clamp(p.y, min.y, max.y), Mathf.Clamp(p.z, min.z, max.z));
        }

        /// <summary>Slab test: the distance along the ray where it enters, or -1.</summary>
        internal float Enter(Vector3 origin, Vector3 dir)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return -1;
                    continue;
                }
                float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            return near <= far && near >= 0 ? near : -1;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;

        public bool enabled { get; set; } = true;

        /// <summary>The Rigidbody on this object or the nearest parent.</summary>
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody r = t.gameObject.GetComponent<Rigidbody>();
                    if (r) return r;
                }
                return null;
            }
        }

        internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
        internal virtual Vector3 LocalSize { get { return Vector3.one; } }

        /// <summary>World bounds of the rotated, scaled box.</summary>
        internal Bounds bounds
        {
            get
            {
                Vector3 c = transform.TransformPoint(LocalCenter);
                Vector3 e = Vector3.Scale(LocalSize, transform.lossyScale) * 0.5f;
                Quaternion q = transform.rotation;
                Vector3 ax = Quaternion.Rotate(q, new Vector3(e.x, 0, 0)), ay = Quaternion.Rotate(q, new Vector3(0, e.y, 0)), az = Quaternion.Rotate(q, new Vector3(0, 0, e.z));
                Vector3 ext = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
                return new Bounds { min = c - ext, max = c + ext };
            }
        }

        internal bool Usable { get { return enabled && !destroyed && gameObject.inScene && gameObject.activeInHierarchy; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return size; } }
    }

    /// <summary>A capsule, plainly its box. Move moves it and reports the colliders it touches.</summary>
    public class CharacterController : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2;

        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return new Vector3(radius * 2, height, radius * 2); } }

        public void Move(Vector3 motion)
        {
            // The full motion is applied without stopping at or sliding along anything solid,
            // unlike Unity's Move, which is blocked by colliders; the touched colliders are only
            // reported after the move.
            transform.position = transform.position + motion;
            Bounds b = bounds;
            foreach (Collider c in Physics.All().Where(c => c != this && !c.isTrigger && c.bounds.Intersects(b)).ToArray())
                Host.Deliver(gameObject, "OnControllerColliderHit", new ControllerColliderHit(c, motion.normalized));
        }
    }

    public class ControllerColliderHit
    {
        readonly Collider hitCollider;
        readonly Vector3 direction;

        internal ControllerColliderHit(Collider collider, Vector3 moveDirection) { hitCollider = collider; direction = moveDirection; }

        public Collider collider { get { return hitCollider; } }
        public Rigidbody rigidbody { get { return hitCollider.attachedRigidbody; } }
        public Vector3 moveDirection { get { return direction; } }
    }

    public class Collision
    {
        readonly Rigidbody body;

        internal Collision(Rigidbody rigidbody) { body = rigidbody; }

        public Rigidbody rigidbody { get { return body; } }
    }

    public struct RaycastHit
    {
        internal Collider hitCollider;
        internal Vector3 hitPoint;
        internal float distance;

        public Collider collider { get { return hitCollider; } }
        public Rigidbody rigidbody { get { return hitCollider == null ? null : hitCollider.attachedRigidbody; } }
        public Vector3 point { get { return hitPoint; } }
    }

    /// <summary>Moves by its velocity each step, with gravity when useGravity and not kinematic;
    /// forces change the velocity.</summary>
    public class Rigidbody : Component
    {
        internal float mass = 1;

        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        /// <summary>
        /// Stored only: Physics.Step moves a body along every axis whatever is set here, unlike
        /// Unity, which freezes the constrained position and rotation axes.
        /// </summary>
        public RigidbodyConstraints constraints { get; set; }

        const float Step = 0.02f;

        public void AddForce(Vector3 force) { velocity = velocity + force * (Step / mass); }

        public void AddRelativeForce(Vector3 force) { AddForce(transform.TransformDirection(force)); }

        /// <summary>Falls off linearly to nothing at the radius (no fall-off with radius 0).</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            Vector3 from = explosionPosition - Vector3.up * upwardsModifier;
            Vector3 d = ClosestPointOnBounds(explosionPosition) - from;
            float distance = Vector3.Distance(ClosestPointOnBounds(explosionPosition), explosionPosition);
            if (explosionRadius > 0 && distance > explosionRadius) return;
            float falloff = explosionRadius > 0 ? 1 - distance / explosionRadius : 1;
            Vector3 dir = d.sqrMagnitude > 0 ? d.normalized : Vector3.up;
            // Only the velocity changes and no spin results, unlike Unity, which applies the force
            // at a point and so can also turn the body.
            AddForce(dir * (explosionForce * falloff));
        }

        public Vector3 ClosestPointOnBounds(Vector3 position)
        {
            Collider[] own = Physics.All().Where(c => c.attachedRigidbody == this).ToArray();
            if (own.Length == 0) return transform.position;
            return own.Select(c => c.bounds.Closest(position)).OrderBy(p => Vector3.Distance(p, position)).First();
        }
    }

    public class NavMeshAgent : Behaviour
    {
        Vector3 target;
        bool moving;

        public float speed { get; set; } = 3.5f;
        public float stoppingDistance { get; set; }
        public bool hasPath { get { return moving; } }

        public Vector3 destination
        {
            set
            {
                target = value;
                moving = Vector3.Distance(transform.position, value) > stoppingDistance;
            }
        }

        /// <summary>Straight toward the destination, turning to face the way it goes.</summary>
        internal void Step(float dt)
        {
            if (!enabled || !moving) return;
            Vector3 to = target - transform.position;
            float distance = to.magnitude;
            if (distance <= stoppingDistance) { moving = false; return; }
            Vector3 flat = new Vector3(to.x, 0, to.z);
            if (flat.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(flat, Vector3.up);
            float travel = Math.Min(speed * dt, distance - stoppingDistance);
            transform.position = transform.position + to.normalized * travel;
            if (distance - travel <= stoppingDistance) moving = false;
        }
    }

    public static class Physics
    {
        const int IgnoreRaycast = 1 << 2;
        internal static readonly HashSet<Tuple<Collider, Collider>> contacts = new HashSet<Tuple<Collider, Collider>>();

        internal static IEnumerable<Collider> All()
        {
            return Host.Live().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.Usable).ToArray();
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray.origin, ray.direction, out hitInfo, distance, ~IgnoreRaycast); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) { return Raycast(ray.origin, ray.direction, out hitInfo, distance, layerMask); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, Mathf.Infinity, ~IgnoreRaycast); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { return Raycast(origin, direction, out hitInfo, distance, ~IgnoreRaycast); }

        public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask)
        {
            RaycastHit hit;
            return Raycast(origin, direction, out hit, distance, layerMask);
        }

        /// <summary>The nearest collider on the layers of the mask that the ray enters within the
        /// distance; one that holds the origin is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            float best = distance;
            foreach (Collider c in All())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Bounds b = c.bounds;
                if (b.Contains(origin)) continue;
                float d = b.Enter(origin, dir);
                if (d < 0 || d > best) continue;
                best = d;
                hitInfo = new RaycastHit { hitCollider = c, hitPoint = origin + dir * d, distance = d };
            }
            return hitInfo.hitCollider != null;
        }

        public static bool Linecast(Vector3 start, Vector3 end, int layerMask)
        {
            return Raycast(start, end - start, Vector3.Distance(start, end), layerMask);
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return All().Where(c => Vector3.Distance(c.bounds.Closest(position), position) <= radius).ToArray();
        }

        static Component Body(Collider c)
        {
            if (c is CharacterController) return c;
            return c.attachedRigidbody;
        }

        /// <summary>Moves the bodies and agents, then sends Enter, Stay and Exit for the pairs
        /// that start, keep and stop overlapping (one side with a body).</summary>
        internal static void Step(float dt)
        {
            foreach (Rigidbody r in Host.Live().SelectMany(g => g.components.OfType<Rigidbody>()).ToArray())
            {
                if (r.isKinematic || r.destroyed) continue;
                if (r.useGravity) r.velocity = r.velocity + Vector3.down * (9.81f * dt);
                r.transform.position = r.transform.position + r.velocity * dt;
            }
            foreach (NavMeshAgent a in Host.Live().SelectMany(g => g.components.OfType<NavMeshAgent>()).ToArray()) a.Step(dt);

            Collider[] all = All().ToArray();
            foreach (Collider c in all) if (!c.isTrigger && c.attachedRigidbody != null && !c.attachedRigidbody.isKinematic) PushOut(c, all);
            // The contacts are read from the state after the move, once for each collider.
            Component[] bodies = all.Select(Body).ToArray();
            Bounds[] boxes = all.Select(c => c.bounds).ToArray();
            HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
            for (int i = 0; i < all.Length; i++)
            {
                for (int j = i + 1; j < all.Length; j++)
                {
                    Component ba = bodies[i], bb = bodies[j];
                    if ((ba == null && bb == null) || (ba != null && ba == bb)) continue;
                    if (!boxes[i].Intersects(boxes[j])) continue;
                    Tuple<Collider, Collider> pair = Tuple.Create(all[i], all[j]);
                    now.Add(pair);
                    Send(pair, contacts.Contains(pair) ? "Stay" : "Enter");
                }
            }
            foreach (Tuple<Collider, Collider> pair in contacts.Where(p => !now.Contains(p)).ToArray())
                if (pair.Item1.Usable && pair.Item2.Usable) Send(pair, "Exit");
            contacts.Clear();
            contacts.UnionWith(now);
        }

        /// <summary>Moves a body's solid collider out of the static solid colliders it entered,
        /// the shortest way, and stops its velocity along that axis.</summary>
        static void PushOut(Collider c, Collider[] all)
        {
            Rigidbody r = c.attachedRigidbody;
            foreach (Collider s in all)
            {
                // Only colliders with no body that are not controllers push back, so two bodies
                // that overlap pass through each other here, unlike Unity, which separates them.
                if (s.isTrigger || s.attachedRigidbody != null || s is CharacterController) continue;
                Bounds a = c.bounds, b = s.bounds;
                if (!a.Intersects(b)) continue;
                float[] push = { b.max.x - a.min.x, a.max.x - b.min.x, b.max.y - a.min.y, a.max.y - b.min.y, b.max.z - a.min.z, a.max.z - b.min.z };
                int k = Array.IndexOf(push, push.Min());
                Vector3 axis = k < 2 ? new Vector3(1, 0, 0) : k < 4 ? Vector3.up : Vector3.forward;
                float sign = k % 2 == 0 ? 1 : -1;
                r.transform.position = r.transform.position + axis * (sign * push[k]);
                float along = Vector3.Dot(r.velocity, axis);
                if (along * sign < 0) r.velocity = r.velocity - axis * along;
            }
        }

        static void Send(Tuple<Collider, Collider> pair, string phase)
        {
            Collider a = pair.Item1, b = pair.Item2;
            if (a.isTrigger || b.isTrigger)
            {
                Notify(a, "OnTrigger" + phase, b);
                Notify(b, "OnTrigger" + phase, a);
                return;
            }
            Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
            bool dynamic = (ra != null && !ra.isKinematic) || (rb != null && !rb.isKinematic);
            if (!dynamic || a is CharacterController || b is CharacterController) return;
            Notify(a, "OnCollision" + phase, new Collision(rb));
            Notify(b, "OnCollision" + phase, new Collision(ra));
        }

        /// <summary>To the collider's object, and to its body's object where that is another.</summary>
        static void Notify(Collider c, string message, object value)
        {
            if (!c.Usable) return;
            Host.Deliver(c.gameObject, message, value);
            Rigidbody r = c.attachedRigidbody;
            if (r != null && r.gameObject != c.gameObject) Host.Deliver(r.gameObject, message, value);
        }
    }
}
