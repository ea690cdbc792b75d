// Stand-in for the Unity engine: box colliders, ray casts against them and trigger overlap.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        static int count;
        [NonSerialized] internal readonly int id = ++count;
        public bool isTrigger;

        internal virtual bool Overlaps(Collider other) => false;

        internal virtual bool Enter(Vector3 origin, Vector3 direction, out float distance)
        {
            distance = 0;
            return false;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        Vector3 WorldCenter => transform.position + transform.rotation * center;

        /// <summary>Half the size of the world-aligned box that holds the turned box.</summary>
        Vector3 Extents
        {
            get
            {
                Quaternion q = transform.rotation;
                Vector3 ax = q * new Vector3(size.x / 2, 0, 0), ay = q * new Vector3(0, size.y / 2, 0), az = q * new Vector3(0, 0, size.z / 2);
                return new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
            }
        }

        /// <summary>
        /// Compares the world-aligned boxes that hold each turned box, so two turned boxes can
        /// count as overlapping while they do not touch, unlike Unity, which tests the boxes'
        /// actual shapes.
        /// </summary>
        internal override bool Overlaps(Collider other)
        {
            if (!(other is BoxCollider box))
                return false;
            Vector3 d = WorldCenter - box.WorldCenter, ea = Extents, eb = box.Extents;
            return Math.Abs(d.x) <= ea.x + eb.x && Math.Abs(d.y) <= ea.y + eb.y && Math.Abs(d.z) <= ea.z + eb.z;
        }

        /// <summary>Where a ray enters the box, in the box's own axes; a ray that starts inside does not enter.</summary>
        internal override bool Enter(Vector3 origin, Vector3 direction, out float distance)
        {
            Quaternion inverse = Quaternion.Inverse(transform.rotation);
            Vector3 o = inverse * (origin - WorldCenter), d = inverse * direction;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { size.x / 2, size.y / 2, size.z / 2 };
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            distance = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-7f)
                {
                    if (Math.Abs(os[i]) > hs[i])
                        return false;
                    continue;
                }
                float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            if (near > far || near < 0)
                return false;
            distance = near;
            return true;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
        public Vector3 point;
    }

    public static class Physics
    {
        /// <summary>The nearest active collider that the ray enters within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 dir = direction.normalized;
            float best = maxDistance;
            bool found = false;
            foreach (var c in Engine.colliders)
            {
                if (c.gameObject.activeInHierarchy && c.Enter(origin, dir, out float distance) && distance <= best)
                {
                    best = distance;
                    hitInfo = new RaycastHit { transform = c.transform, point = origin + dir * distance };
                    found = true;
                }
            }
            return found;
        }
    }
}
