// Stand-in for the Unity engine's physics (Rigidbody2D, Collider2D, BoxCollider2D,
// CircleCollider2D, Collision2D, Physics2D.Raycast, LayerMask; Rigidbody for the joystick
// example): plain boxes and circles around transforms; no forces, no pushing apart. A body's
// velocity moves it each step, and overlaps send the trigger and collision messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        public Rigidbody2D attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody2D>(); } }
        public Bounds bounds { get { return new Bounds(center, Extent() * 2); } }
        public bool IsTouching(Collider2D collider) { return Physics2D.Overlap(this, collider); }
        internal Vector2 center
        {
            get { Vector3 s = transform.lossyScale; return (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y); }
        }
        internal virtual Vector3 Extent() { return Vector3.zero; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override Vector3 Extent()
        {
            Vector3 s = transform.lossyScale;
            return new Vector3(Mathf.Abs(size.x * s.x) / 2, Mathf.Abs(size.y * s.y) / 2, 0);
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal float world_radius { get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y)); } }
        internal override Vector3 Extent() { return new Vector3(world_radius, world_radius, 0); }
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float distance;
        public Transform transform { get { return collider ? collider.transform : null; } }
        public static implicit operator bool(RaycastHit2D h) { return h.collider; }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        internal static void Step(float dt)
        {
            foreach (Rigidbody2D b in Live<Rigidbody2D>()) if (b.velocity != Vector2.zero) b.transform.position += (Vector3)(b.velocity * dt);
            foreach (Rigidbody b in Live<Rigidbody>()) b.transform.position += b.velocity * dt;
            List<Collider2D> all = Live<Collider2D>().Where(c => c.enabled).ToList();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (ra == null && rb == null || ra != null && ra == rb) continue;
                    if (Overlap(a, b)) now.Add((a, b));
                }
            foreach (var p in now)
            {
                bool trigger = p.Item1.isTrigger || p.Item2.isTrigger;
                bool stay = contacts.Contains(p);
                // No OnCollisionStay2D is ever sent, because a lasting collision contact is
                // skipped here, unlike Unity, which sends that message on every physics step while
                // the contact lasts.
                if (trigger) Tell(p.Item1, p.Item2, stay ? "OnTriggerStay2D" : "OnTriggerEnter2D", true);
                else if (!stay) Tell(p.Item1, p.Item2, "OnCollisionEnter2D", false);
            }
            foreach (var p in contacts.Where(p => !now.Contains(p)).ToList())
            {
                if (p.Item1.destroyed || p.Item2.destroyed) continue;
                Tell(p.Item1, p.Item2, p.Item1.isTrigger || p.Item2.isTrigger ? "OnTriggerExit2D" : "OnCollisionExit2D", p.Item1.isTrigger || p.Item2.isTrigger);
            }
            contacts.Clear();
            contacts.UnionWith(now);
        }

        static IEnumerable<T> Live<T>() where T : Component
        {
            return Engine.objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToList();
        }

        static void Tell(Collider2D a, Collider2D b, string message, bool trigger)
        {
            Send(a, b, message, trigger);
            Send(b, a, message, trigger);
        }
        // Unity sends to the scripts on the collider's object and, when the body is on a parent, to the body's object too.
        static void Send(Collider2D self, Collider2D other, string message, bool trigger)
        {
            if (self.destroyed || other.destroyed) return;
            object arg = trigger ? other : new Collision2D { collider = other };
            List<GameObject> targets = new List<GameObject> { self.gameObject };
            Rigidbody2D body = self.attachedRigidbody;
            if (body != null && body.gameObject != self.gameObject) targets.Add(body.gameObject);
            // Only enabled MonoBehaviours get the trigger and collision messages here, unlike
            // Unity, which also sends them to disabled ones so that a script can enable itself in
            // response.
            foreach (GameObject g in targets)
                foreach (Component c in g.components.ToList())
                    if (c is MonoBehaviour m && m.enabled && m.awoken && !m.destroyed) Engine.Send(m, message, arg);
        }

        internal static bool Overlap(Collider2D a, Collider2D b)
        {
            if (a is CircleCollider2D ca && b is CircleCollider2D cb)
                return Vector2.Distance(ca.center, cb.center) < ca.world_radius + cb.world_radius;
            if (a is CircleCollider2D c1) return CircleBox(c1, b);
            if (b is CircleCollider2D c2) return CircleBox(c2, a);
            // Boxes are treated as axis-aligned even when their transform is rotated, unlike
            // Unity's BoxCollider2D, which rotates with the object. Boxes whose edges only touch
            // do not count, since the test uses strict less-than.
            Vector3 ea = a.Extent(), eb = b.Extent();
            Vector2 d = a.center - b.center;
            return Mathf.Abs(d.x) < ea.x + eb.x && Mathf.Abs(d.y) < ea.y + eb.y;
        }
        static bool CircleBox(CircleCollider2D c, Collider2D box)
        {
            Vector3 e = box.Extent();
            Vector2 bc = box.center, cc = c.center;
            Vector2 nearest = new Vector2(Mathf.Clamp(cc.x, bc.x - e.x, bc.x + e.x), Mathf.Clamp(cc.y, bc.y - e.y, bc.y + e.y));
            return Vector2.Distance(nearest, cc) < c.world_radius;
        }

        /// <summary>The nearest collider on the mask's layers that the ray meets within the distance.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Vector2 dir = direction.normalized;
            RaycastHit2D best = new RaycastHit2D { distance = float.PositiveInfinity };
            foreach (Collider2D c in Live<Collider2D>())
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float t = Enter(c, origin, dir);
                if (t >= 0 && t <= distance && t < best.distance) best = new RaycastHit2D { collider = c, distance = t, point = origin + dir * t };
            }
            return best.collider ? best : new RaycastHit2D();
        }
        static float Enter(Collider2D c, Vector2 o, Vector2 d)
        {
            if (c is CircleCollider2D cc)
            {
                Vector2 m = o - cc.center;
                float b = Vector2.Dot(m, d), q = m.sqrMagnitude - cc.world_radius * cc.world_radius;
                if (q <= 0) return 0;
                float disc = b * b - q;
                return b > 0 || disc < 0 ? -1 : -b - Mathf.Sqrt(disc);
            }
            Vector3 e = c.Extent();
            Vector2 lo = c.center - new Vector2(e.x, e.y), hi = c.center + new Vector2(e.x, e.y);
            float tmin = 0, tmax = float.PositiveInfinity;
            for (int axis = 0; axis < 2; axis++)
            {
                float oi = axis == 0 ? o.x : o.y, di = axis == 0 ? d.x : d.y, l = axis == 0 ? lo.x : lo.y, h = axis == 0 ? hi.x : hi.y;
                if (Math.Abs(di) < 1e-8) { if (oi < l || oi > h) return -1; continue; }
                float t1 = (l - oi) / di, t2 = (h - oi) / di;
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
                if (tmin > tmax) return -1;
            }
            return tmin;
        }
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public void AddForce(Vector3 force, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.VelocityChange: velocity += force; break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                default: velocity += force * Time.fixedDeltaTime / mass; break;
            }
        }
    }
}
