// Stand-in for Unity's physics, not a rebuild: bodies move by their velocity (no gravity),
// colliders are axis-aligned boxes, Raycast finds the nearest box a ray crosses, and a trigger's
// object gets OnTriggerEnter when a collider of a Rigidbody's object first overlaps it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Impulse }

    public enum RigidbodyConstraints { None }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;
        public float mass = 1;
        public bool isKinematic;
        public RigidbodyConstraints constraints;

        public void AddForce(Vector3 force, ForceMode mode) => velocity += force / mass;
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal Vector3 Min => transform.position + center - size / 2;
        internal Vector3 Max => transform.position + center + size / 2;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Vector3 point;
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<BoxCollider> Colliders() =>
            EngineLoop.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>()).Where(c => c.enabled).ToList();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            Vector3 d = direction.normalized;
            foreach (BoxCollider box in Colliders())
            {
                // near starts at 0, so a ray that begins inside a box hits it at distance 0,
                // whereas Unity's Raycast does not detect colliders the ray starts inside.
                float near = 0, far = maxDistance;
                float[] o = { origin.x, origin.y, origin.z }, v = { d.x, d.y, d.z };
                float[] lo = { box.Min.x, box.Min.y, box.Min.z }, hi = { box.Max.x, box.Max.y, box.Max.z };
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (v[i] == 0) { if (o[i] < lo[i] || o[i] > hi[i]) near = far + 1; continue; }
                    float t1 = (lo[i] - o[i]) / v[i], t2 = (hi[i] - o[i]) / v[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < hitInfo.distance)
                    hitInfo = new RaycastHit { collider = box, distance = near, point = origin + d * near };
            }
            return hitInfo.collider != null;
        }

        internal static void Simulate(float dt)
        {
            var bodies = EngineLoop.Live().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody>()).Where(r => r != null).ToList();
            foreach (Rigidbody body in bodies.Where(b => !b.isKinematic))
            {
                body.velocity = body.velocity * (1f / (1f + body.drag * dt));
                body.transform.position += body.velocity * dt;
            }
            List<BoxCollider> all = Colliders();
            foreach (BoxCollider trigger in all.Where(c => c.isTrigger))
                foreach (BoxCollider other in all.Where(c => c.transform.root.GetComponent<Rigidbody>() != null && c.transform.root != trigger.transform.root))
                {
                    bool overlap = trigger.Min.x <= other.Max.x && other.Min.x <= trigger.Max.x && trigger.Min.y <= other.Max.y
                        && other.Min.y <= trigger.Max.y && trigger.Min.z <= other.Max.z && other.Min.z <= trigger.Max.z;
                    if (!overlap) touching.Remove((trigger, other));
                    else if (touching.Add((trigger, other)))
                        foreach (MonoBehaviour b in trigger.gameObject.components.OfType<MonoBehaviour>().ToList())
                            EngineLoop.Call(b, "OnTriggerEnter", other);
                }
        }
    }
}
