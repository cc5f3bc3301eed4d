// Stand-in for UnityEngine.AI.NavMesh: queries over the walkable ground added with AddNavMeshData (the top faces of
// the NavMeshData boxes, one walkable floor per box). Areas are not told apart: every query walks all of them.
using System.Collections.Generic;

namespace UnityEngine.AI
{
    public static partial class NavMesh
    {
        public const int AllAreas = -1;
        internal static readonly List<NavMeshData> s_Data = new List<NavMeshData>();
        const float Step = 0.1f, Inset = 0.05f;

        public static NavMeshDataInstance AddNavMeshData(NavMeshData navMeshData)
        {
            // Adding the same data twice keeps one copy here, so a single Remove takes it out,
            // while Unity makes a separate instance for each call.
            if (navMeshData != null && !s_Data.Contains(navMeshData)) s_Data.Add(navMeshData);
            return new NavMeshDataInstance { m_Data = navMeshData };
        }

        public static void RemoveAllNavMeshData() => s_Data.Clear();

        /// <summary>The bake settings of the agent type at index (one agent type here).</summary>
        public static NavMeshBuildSettings GetSettingsByIndex(int index) => default;

        static IEnumerable<Bounds> Boxes()
        {
            foreach (NavMeshData data in s_Data)
                foreach (Bounds b in data.walkableBoxes) yield return b;
        }

        static float Top(Bounds b) => b.center.y + b.extents.y;

        static bool InsideXZ(Bounds b, float x, float z, float inset = 0f) =>
            x >= b.center.x - b.extents.x + inset - 1e-4f && x <= b.center.x + b.extents.x - inset + 1e-4f &&
            z >= b.center.z - b.extents.z + inset - 1e-4f && z <= b.center.z + b.extents.z - inset + 1e-4f;

        /// <summary>The floor under (x, z) nearest to the height y, if any.</summary>
        static bool FloorAt(float x, float z, float y, out float height)
        {
            height = 0f;
            bool found = false;
            foreach (Bounds b in Boxes())
            {
                if (!InsideXZ(b, x, z)) continue;
                float top = Top(b);
                if (!found || Mathf.Abs(top - y) < Mathf.Abs(height - y)) height = top;
                found = true;
            }
            return found;
        }

        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = default;
            float best = float.PositiveInfinity;
            foreach (Bounds b in Boxes())
            {
                var q = new Vector3(Mathf.Clamp(sourcePosition.x, b.center.x - b.extents.x, b.center.x + b.extents.x), Top(b),
                    Mathf.Clamp(sourcePosition.z, b.center.z - b.extents.z, b.center.z + b.extents.z));
                float d = Vector3.Distance(sourcePosition, q);
                if (d > maxDistance || d >= best) continue;
                best = d;
                // mask is always 1 here, as if every hit lay on the first area, while Unity gives
                // the bit of the area that was hit.
                hit = new NavMeshHit { position = q, normal = Vector3.up, distance = d, mask = 1, hit = true };
            }
            return hit.hit;
        }

        /// <summary>
        /// Walks the ground from source towards target. True when the walk leaves the ground before the target:
        /// hit.position is then the last walkable point.
        /// </summary>
        public static bool Raycast(Vector3 sourcePosition, Vector3 targetPosition, out NavMeshHit hit, int areaMask)
        {
            hit = default;
            if (!SamplePosition(sourcePosition, out NavMeshHit start, 2f, areaMask))
            {
                hit = new NavMeshHit { position = sourcePosition, hit = true };
                return true;
            }
            Vector3 from = start.position, last = from;
            var flat = new Vector3(targetPosition.x - from.x, 0f, targetPosition.z - from.z);
            float length = flat.magnitude, y = from.y;
            for (float t = Step; t < length + Step; t += Step)
            {
                float s = Mathf.Min(t, length);
                Vector3 p = from + flat * (length > 0f ? s / length : 0f);
                // A step fails where no floor lies under it, or where the floor's top differs from
                // the last height by more than 0.5; Unity instead traces the baked mesh.
                if (!FloorAt(p.x, p.z, y, out float h) || Mathf.Abs(h - y) > 0.5f)
                {
                    hit = new NavMeshHit { position = last, normal = Vector3.up, distance = Vector3.Distance(from, last), mask = 1, hit = true };
                    return true;
                }
                y = h;
                last = new Vector3(p.x, h, p.z);
            }
            hit = new NavMeshHit { position = last, normal = Vector3.up, distance = Vector3.Distance(from, last), mask = 1 };
            return false;
        }

        /// <summary>
        /// A straight-line path over the ground: the direct line when it stays on the ground, else the shortest line
        /// through the inner corners of the floors and the middles of their overlaps.
        /// </summary>
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            path.ClearCorners();
            if (!SamplePosition(sourcePosition, out NavMeshHit s, 2f, areaMask) || !SamplePosition(targetPosition, out NavMeshHit e, 2f, areaMask))
                return false;
            var nodes = new List<Vector3> { s.position, e.position };
            var boxes = new List<Bounds>(Boxes());
            for (int i = 0; i < boxes.Count; i++)
            {
                Bounds b = boxes[i];
                float top = Top(b), ix = Mathf.Max(0f, b.extents.x - Inset), iz = Mathf.Max(0f, b.extents.z - Inset);
                for (int c = 0; c < 4; c++)
                    nodes.Add(new Vector3(b.center.x + ((c & 1) == 0 ? -ix : ix), top, b.center.z + ((c & 2) == 0 ? -iz : iz)));
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    Bounds o = boxes[j];
                    float x0 = Mathf.Max(b.center.x - b.extents.x, o.center.x - o.extents.x), x1 = Mathf.Min(b.center.x + b.extents.x, o.center.x + o.extents.x);
                    float z0 = Mathf.Max(b.center.z - b.extents.z, o.center.z - o.extents.z), z1 = Mathf.Min(b.center.z + b.extents.z, o.center.z + o.extents.z);
                    if (x0 <= x1 && z0 <= z1) nodes.Add(new Vector3((x0 + x1) * 0.5f, Mathf.Max(top, Top(o)), (z0 + z1) * 0.5f));
                }
            }
            // Dijkstra over the nodes joined by clear ground lines.
            int n = nodes.Count;
            var dist = new float[n];
            var prev = new int[n];
            var done = new bool[n];
            for (int i = 0; i < n; i++) { dist[i] = float.PositiveInfinity; prev[i] = -1; }
            dist[0] = 0f;
            for (int k = 0; k < n; k++)
            {
                int u = -1;
                for (int i = 0; i < n; i++)
                    if (!done[i] && (u < 0 || dist[i] < dist[u])) u = i;
                if (u < 0 || float.IsPositiveInfinity(dist[u]) || u == 1) break;
                done[u] = true;
                for (int v = 0; v < n; v++)
                {
                    if (done[v]) continue;
                    float d = dist[u] + Vector3.Distance(nodes[u], nodes[v]);
                    if (d < dist[v] && !Raycast(nodes[u], nodes[v], out _, areaMask)) { dist[v] = d; prev[v] = u; }
                }
            }
            // A partial path here holds only the start point, while Unity's partial path leads to
            // the reachable point nearest the target.
            if (prev[1] < 0)
            {
                path.status = NavMeshPathStatus.PathPartial;
                path.corners = new[] { s.position };
                return true;
            }
            var corners = new List<Vector3>();
            for (int i = 1; i >= 0; i = prev[i]) corners.Insert(0, nodes[i]);
            path.corners = corners.ToArray();
            path.status = NavMeshPathStatus.PathComplete;
            return true;
        }

        /// <summary>The nearest edge of the ground to the position (a side of its floor not joined to another).</summary>
        public static bool FindClosestEdge(Vector3 sourcePosition, out NavMeshHit hit, int areaMask)
        {
            hit = default;
            if (!SamplePosition(sourcePosition, out NavMeshHit on, 2f, areaMask)) return false;
            Vector3 p = on.position;
            float best = float.PositiveInfinity;
            foreach (Bounds b in Boxes())
            {
                if (!InsideXZ(b, p.x, p.z)) continue;
                var edges = new[]
                {
                    new Vector3(b.center.x - b.extents.x, Top(b), p.z), new Vector3(b.center.x + b.extents.x, Top(b), p.z),
                    new Vector3(p.x, Top(b), b.center.z - b.extents.z), new Vector3(p.x, Top(b), b.center.z + b.extents.z),
                };
                foreach (Vector3 q in edges)
                {
                    float d = Vector3.Distance(p, q);
                    if (d >= best) continue;
                    // A side that runs into another floor is no edge.
                    Vector3 beyond = q + (q - p).normalized * Step;
                    if (d > 0f && FloorAt(beyond.x, beyond.z, q.y, out float h) && Mathf.Abs(h - q.y) <= 0.5f) continue;
                    best = d;
                    hit = new NavMeshHit { position = q, normal = Vector3.up, distance = d, mask = 1, hit = true };
                }
            }
            return hit.hit;
        }
    }
}
