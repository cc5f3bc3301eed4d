// Stand-in for UnityEngine.AI.NavMeshBuilder: bakes build sources into a NavMeshData: the walkable ground becomes the
// source boxes, cut to the bake's bounds (the asynchronous bake is done at once).
using System.Collections.Generic;

namespace UnityEngine.AI
{
    public static partial class NavMeshBuilder
    {
        public static bool UpdateNavMeshData(NavMeshData data, NavMeshBuildSettings buildSettings, List<NavMeshBuildSource> sources, Bounds localBounds)
        {
            if (data == null || sources == null) return false;
            data.walkableBoxes.Clear();
            Vector3 lo = localBounds.center - localBounds.extents, hi = localBounds.center + localBounds.extents;
            foreach (NavMeshBuildSource s in sources)
            {
                Matrix4x4 t = s.transform;
                var centre = new Vector3(t.m03, t.m13, t.m23);
                var half = 0.5f * new Vector3(s.size.x * t.m00, s.size.y * t.m11, s.size.z * t.m22);
                Vector3 a = centre - half, b = centre + half;
                var l = new Vector3(Mathf.Max(a.x, lo.x), Mathf.Max(a.y, lo.y), Mathf.Max(a.z, lo.z));
                var h = new Vector3(Mathf.Min(b.x, hi.x), Mathf.Min(b.y, hi.y), Mathf.Min(b.z, hi.z));
                if (l.x > h.x || l.y > h.y || l.z > h.z) continue;
                data.walkableBoxes.Add(new Bounds((l + h) * 0.5f, h - l));
            }
            return true;
        }

        /// <summary>
        /// Bakes at once and returns a finished operation, while Unity bakes in the background, so
        /// isDone starts false there.
        /// </summary>
        public static AsyncOperation UpdateNavMeshDataAsync(NavMeshData data, NavMeshBuildSettings buildSettings, List<NavMeshBuildSource> sources, Bounds localBounds)
        {
            UpdateNavMeshData(data, buildSettings, sources, localBounds);
            return new AsyncOperation { isDone = true, progress = 1f };
        }
    }
}
