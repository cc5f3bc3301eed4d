// Stand-in for UnityEngine.PhysicsScene: ray, sphere and capsule casts and overlaps against the enabled colliders
// (boxes, see Collider) of one scene's active objects, filtered by layer mask. A cast of a shape tests the ray
// against each box grown by the shape's size.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial struct PhysicsScene
    {
        readonly int m_Handle;

        public PhysicsScene(int handle) { m_Handle = handle; }

        IEnumerable<Collider> Colliders(int layerMask)
        {
            foreach (GameObject go in PlayerLoop.s_GameObjects)
            {
                if (go == null || !go.activeInHierarchy || ((1 << go.layer) & layerMask) == 0) continue;
                if (m_Handle != 0 && go.scene.handle != m_Handle) continue;
                foreach (Collider c in go.GetComponents<Collider>())
                    if (c.enabled) yield return c;
            }
        }

        /// <summary>All hits of a ray against the boxes grown by grow, nearest first.</summary>
        List<RaycastHit> Cast(Vector3 origin, Vector3 direction, Vector3 grow, float maxDistance, int layerMask)
        {
            var hits = new List<RaycastHit>();
            var ray = new Ray(origin, direction);
            foreach (Collider c in Colliders(layerMask))
            {
                Bounds b = c.bounds;
                b.extents += grow;
                if (!Physics.Intersect(ray, b, out float d) || d > maxDistance) continue;
                hits.Add(new RaycastHit { collider = c, distance = d, point = ray.origin + ray.direction * d });
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits;
        }

        static int Fill<T>(List<T> found, T[] results)
        {
            int n = Mathf.Min(found.Count, results.Length);
            for (int i = 0; i < n; i++) results[i] = found[i];
            return n;
        }

        static bool First(List<RaycastHit> found, out RaycastHit hitInfo)
        {
            hitInfo = found.Count > 0 ? found[0] : default;
            return found.Count > 0;
        }

        public bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity,
            int layerMask = Physics.DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => First(Cast(origin, direction, Vector3.zero, maxDistance, layerMask), out hitInfo);

        public int Raycast(Vector3 origin, Vector3 direction, RaycastHit[] raycastHits, float maxDistance = float.PositiveInfinity,
            int layerMask = Physics.DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Fill(Cast(origin, direction, Vector3.zero, maxDistance, layerMask), raycastHits);

        public bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity,
            int layerMask = Physics.DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => First(Cast(origin, direction, Vector3.one * radius, maxDistance, layerMask), out hitInfo);

        public int SphereCast(Vector3 origin, float radius, Vector3 direction, RaycastHit[] results, float maxDistance = float.PositiveInfinity,
            int layerMask = Physics.DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Fill(Cast(origin, direction, Vector3.one * radius, maxDistance, layerMask), results);

        static Vector3 CapsuleGrow(Vector3 point1, Vector3 point2, float radius)
        {
            Vector3 half = (point2 - point1) * 0.5f;
            return new Vector3(Mathf.Abs(half.x) + radius, Mathf.Abs(half.y) + radius, Mathf.Abs(half.z) + radius);
        }

        public bool CapsuleCast(Vector3 point1, Vector3 point2, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity,
            int layerMask = Physics.DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => First(Cast((point1 + point2) * 0.5f, direction, CapsuleGrow(point1, point2, radius), maxDistance, layerMask), out hitInfo);

        public int CapsuleCast(Vector3 point1, Vector3 point2, float radius, Vector3 direction, RaycastHit[] results, float maxDistance = float.PositiveInfinity,
            int layerMask = Physics.DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Fill(Cast((point1 + point2) * 0.5f, direction, CapsuleGrow(point1, point2, radius), maxDistance, layerMask), results);

        static float DistanceToBox(Vector3 p, Bounds b)
        {
            Vector3 lo = b.center - b.extents, hi = b.center + b.extents;
            var q = new Vector3(Mathf.Clamp(p.x, lo.x, hi.x), Mathf.Clamp(p.y, lo.y, hi.y), Mathf.Clamp(p.z, lo.z, hi.z));
            return Vector3.Distance(p, q);
        }

        public int OverlapSphere(Vector3 position, float radius, Collider[] results, int layerMask = Physics.AllLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => OverlapCapsule(position, position, radius, results, layerMask, queryTriggerInteraction);

        /// <summary>Colliders within radius of the segment point1-point2 (tested at steps of half the radius).</summary>
        public int OverlapCapsule(Vector3 point0, Vector3 point1, float radius, Collider[] results, int layerMask = Physics.AllLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            var found = new List<Collider>();
            float length = Vector3.Distance(point0, point1);
            int steps = Mathf.Max(1, Mathf.CeilToInt(length / Mathf.Max(0.01f, radius * 0.5f)));
            foreach (Collider c in Colliders(layerMask))
            {
                Bounds b = c.bounds;
                for (int i = 0; i <= steps; i++)
                {
                    if (DistanceToBox(Vector3.Lerp(point0, point1, (float)i / steps), b) > radius) continue;
                    found.Add(c);
                    break;
                }
            }
            return Fill(found, results);
        }
    }
}
