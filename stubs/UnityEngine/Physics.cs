// Stand-in for the Unity engine: colliders, which act as triggers, and Physics.Raycast.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;

        // A box's half size and a sphere's radius, both scaled by the object.
        internal virtual Vector3 half => default;
        internal virtual float reach => 0;
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;

        /// <summary>
        /// Uses the local scale alone, unlike Unity, which scales by the world (lossy) scale, so a
        /// parent's scale is ignored here.
        /// </summary>
        internal override float reach
        {
            get
            {
                var s = transform.localScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>
        /// An axis-aligned box from the local scale: the object's rotation and its parents' scale
        /// are ignored, unlike Unity.
        /// </summary>
        internal override Vector3 half
        {
            get
            {
                var s = transform.localScale;
                return new Vector3(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2, Math.Abs(size.z * s.z) / 2);
            }
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction * (1 / (float) Math.Sqrt(Vector3.Dot(direction, direction)));
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        // The nearest enabled collider that the ray meets, skipping layer 2 ("Ignore Raycast").
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            foreach (var collider in Engine.Colliders())
            {
                var distance = Distance(ray, collider);
                if (collider.gameObject.layer == 2 || distance > maxDistance) continue;
                maxDistance = distance;
                hitInfo.collider = collider;
            }
            return hitInfo.collider != null;
        }

        // Two colliders whose centres lie d apart, with half sizes h and radii r together, overlap.
        internal static bool Overlap(Vector3 d, Vector3 h, float r)
        {
            float gap = 0;
            for (var axis = 0; axis < 3; axis++)
            {
                var g = Math.Max(0, Math.Abs(d[axis]) - h[axis]);
                gap += g * g;
            }
            return gap <= r * r;
        }

        static float Distance(Ray ray, Collider collider)
        {
            Vector3 o = ray.origin - collider.transform.position, d = ray.direction, h = collider.half;
            var r = collider.reach;
            if (r > 0)
            {
                float b = Vector3.Dot(o, d), q = Vector3.Dot(o, o) - r * r, disc = b * b - q;
                // A ray that starts inside a collider hits it at distance 0 here, while Unity's
                // Raycast misses a collider that contains the origin.
                if (q <= 0) return 0;
                return disc < 0 || b > 0 ? float.PositiveInfinity : -b - (float) Math.Sqrt(disc);
            }
            float near = 0, far = float.PositiveInfinity;
            for (var axis = 0; axis < 3; axis++)
            {
                if (d[axis] == 0)
                {
                    if (Math.Abs(o[axis]) > h[axis]) return float.PositiveInfinity;
                    continue;
                }
                float t1 = (-h[axis] - o[axis]) / d[axis], t2 = (h[axis] - o[axis]) / d[axis];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : float.PositiveInfinity;
        }
    }
}
