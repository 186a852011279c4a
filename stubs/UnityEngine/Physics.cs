// Stand-in for Unity: plain physics. Box colliders are axis-aligned; rigidbodies move by their
// velocity with no gravity; overlaps give trigger and collision messages; raycasts hit colliders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;
        internal Vector3 WorldCenter { get { return transform.position + center; } }
        internal virtual Vector3 Closest(Vector3 p) { return p; }
        internal virtual float Radius { get { return 0f; } }
        internal virtual bool Contains(Vector3 p) { return (Closest(p) - p).sqrMagnitude < 1e-12f; }
        internal virtual float RayEntry(Vector3 o, Vector3 d) { return -1f; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 Closest(Vector3 p)
        {
            Vector3 c = WorldCenter, h = size * 0.5f;
            return new Vector3(Mathf.Clamp(p.x, c.x - h.x, c.x + h.x), Mathf.Clamp(p.y, c.y - h.y, c.y + h.y), Mathf.Clamp(p.z, c.z - h.z, c.z + h.z));
        }
        internal override float RayEntry(Vector3 o, Vector3 d)
        {
            Vector3 c = WorldCenter, h = size * 0.5f;
            float tmin = 0f, tmax = float.PositiveInfinity;
            float[] oa = { o.x, o.y, o.z }, da = { d.x, d.y, d.z }, lo = { c.x - h.x, c.y - h.y, c.z - h.z }, hi = { c.x + h.x, c.y + h.y, c.z + h.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(da[i]) < 1e-9f)
                {
                    if (oa[i] < lo[i] || oa[i] > hi[i]) return -1f;
                    continue;
                }
                float t1 = (lo[i] - oa[i]) / da[i], t2 = (hi[i] - oa[i]) / da[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            return tmin <= tmax ? tmin : -1f;
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override float Radius { get { return radius; } }
        internal override bool Contains(Vector3 p) { return (p - WorldCenter).magnitude < radius; }
        internal override float RayEntry(Vector3 o, Vector3 d)
        {
            Vector3 m = o - WorldCenter;
            float b = Vector3.Dot(m, d), c = m.sqrMagnitude - radius * radius, disc = b * b - c;
            if (disc < 0f) return -1f;
            float t = -b - Mathf.Sqrt(disc);
            return t >= 0f ? t : -1f;
        }
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public RigidbodyConstraints constraints;
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider.transform; } }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        internal static readonly Dictionary<Tuple<Collider, Collider>, bool> contacts = new Dictionary<Tuple<Collider, Collider>, bool>();
        const int DefaultRaycastLayers = ~(1 << 2);

        static bool Overlap(Collider a, Collider b)
        {
            if (a is SphereCollider && b is SphereCollider) return (a.WorldCenter - b.WorldCenter).magnitude < a.Radius + b.Radius;
            if (b is SphereCollider) return (b.WorldCenter - a.Closest(b.WorldCenter)).magnitude < b.Radius;
            if (a is SphereCollider) return (a.WorldCenter - b.Closest(a.WorldCenter)).magnitude < a.Radius;
            BoxCollider x = (BoxCollider)a, y = (BoxCollider)b;
            Vector3 d = x.WorldCenter - y.WorldCenter, h = (x.size + y.size) * 0.5f;
            return Math.Abs(d.x) < h.x && Math.Abs(d.y) < h.y && Math.Abs(d.z) < h.z;
        }

        /// <summary>One fixed step: bodies move, then overlaps are compared with the last step's.</summary>
        internal static void Step(float dt)
        {
            foreach (Rigidbody rb in Host.Live<Rigidbody>())
            {
                if (rb.isKinematic) continue;
                Vector3 v = rb.velocity * dt;
                if ((rb.constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0f;
                if ((rb.constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0f;
                if ((rb.constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0f;
                rb.transform.position += v;
            }
            List<Collider> all = Host.Live<Collider>().Where(c => c.enabled).ToList();
            Dictionary<Tuple<Collider, Collider>, bool> now = new Dictionary<Tuple<Collider, Collider>, bool>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if (all[i].gameObject != all[j].gameObject && Overlap(all[i], all[j]))
                        now[Tuple.Create(all[i], all[j])] = all[i].isTrigger || all[j].isTrigger;
            foreach (var pair in now)
            {
                Collider a = pair.Key.Item1, b = pair.Key.Item2;
                // Trigger messages go out for any overlapping pair here, whatever their
                // rigidbodies; Unity sends trigger messages only when at least one of the two
                // objects has a Rigidbody.
                if (pair.Value)
                {
                    string message = contacts.ContainsKey(pair.Key) ? "OnTriggerStay" : "OnTriggerEnter";
                    Notify(a, message, b);
                    Notify(b, message, a);
                }
                else if (!contacts.ContainsKey(pair.Key) && (a.GetComponentInParent<Rigidbody>() != null || b.GetComponentInParent<Rigidbody>() != null))
                {
                    // Only OnCollisionEnter is ever raised, and a kinematic Rigidbody on either
                    // side is enough for it; Unity also sends OnCollisionStay and OnCollisionExit,
                    // and sends collision messages only when one side has a non-kinematic
                    // Rigidbody.
                    Notify(a, "OnCollisionEnter", new Collision { collider = b });
                    Notify(b, "OnCollisionEnter", new Collision { collider = a });
                }
            }
            foreach (var pair in contacts.ToList())
            {
                if (now.ContainsKey(pair.Key) || !pair.Value || Gone(pair.Key.Item1) || Gone(pair.Key.Item2)) continue;
                Notify(pair.Key.Item1, "OnTriggerExit", pair.Key.Item2);
                Notify(pair.Key.Item2, "OnTriggerExit", pair.Key.Item1);
            }
            contacts.Clear();
            foreach (var pair in now) contacts[pair.Key] = pair.Value;
        }

        /// <summary>Disabled, deactivated or destroyed: its contacts end with no exit, as in Unity.</summary>
        static bool Gone(Collider c) { return !c.enabled || c.destroyed || !c.gameObject.activeInHierarchy; }

        /// <summary>To the collider's object and, where another object holds its rigidbody, to that one too.</summary>
        static void Notify(Collider self, string message, object other)
        {
            if (self.destroyed) return;
            Host.SendTo(self.gameObject, message, other);
            Rigidbody rb = self.GetComponentInParent<Rigidbody>();
            if (rb != null && rb.gameObject != self.gameObject) Host.SendTo(rb.gameObject, message, other);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = float.PositiveInfinity;
            foreach (Collider c in Host.Live<Collider>())
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0 || c.Contains(origin)) continue;
                float t = c.RayEntry(origin, d);
                if (t < 0f || t > maxDistance || t >= best) continue;
                best = t;
                hitInfo = new RaycastHit { collider = c, point = origin + d * t, distance = t };
            }
            return hitInfo.collider != null;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            return Raycast(origin, direction, out RaycastHit hit, maxDistance, layerMask);
        }
    }
}
