// Stand-in for UnityEngine.Physics: ray casts against the colliders of the active objects.
namespace UnityEngine
{
    public static partial class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = default;
            bool hit = false;
            foreach (GameObject go in PlayerLoop.s_GameObjects)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Collider c in go.GetComponents<Collider>())
                {
                    if (!c.enabled || !Intersect(ray, c.bounds, out float d) || d > maxDistance || (hit && d >= hitInfo.distance)) continue;
                    hit = true;
                    hitInfo = new RaycastHit { collider = c, distance = d, point = ray.origin + ray.direction * d };
                }
            }
            return hit;
        }

        /// <summary>Slab test of the ray against the box.</summary>
        internal static bool Intersect(Ray ray, Bounds b, out float distance)
        {
            float tMin = 0f, tMax = float.PositiveInfinity;
            Vector3 lo = b.center - b.extents, hi = b.center + b.extents;
            float[] min = { lo.x, lo.y, lo.z }, max = { hi.x, hi.y, hi.z };
            float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z }, dir = { ray.direction.x, ray.direction.y, ray.direction.z };
            for (int i = 0; i < 3; i++)
            {
                float o = origin[i], d = dir[i];
                if (Mathf.Abs(d) < 1e-8f)
                {
                    if (o < min[i] || o > max[i]) { distance = 0; return false; }
                    continue;
                }
                float t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                tMin = Mathf.Max(tMin, t1);
                tMax = Mathf.Min(tMax, t2);
                if (tMin > tMax) { distance = 0; return false; }
            }
            distance = tMin;
            return true;
        }
    }
}
