// Stand-in for UnityEngine.AI.NavMeshData: the walkable ground of one navigation mesh, here a set of boxes whose
// top faces can be walked on (a room declares its floors and their heights this way).
using System.Collections.Generic;

namespace UnityEngine.AI
{
    public partial class NavMeshData : Object
    {
        public readonly List<Bounds> walkableBoxes = new List<Bounds>();

        public NavMeshData() { }

        public NavMeshData(params Bounds[] boxes) { walkableBoxes.AddRange(boxes); }

        public Bounds sourceBounds
        {
            get
            {
                if (walkableBoxes.Count == 0) return default;
                Vector3 lo = walkableBoxes[0].center - walkableBoxes[0].extents, hi = walkableBoxes[0].center + walkableBoxes[0].extents;
                foreach (Bounds b in walkableBoxes)
                {
                    Vector3 l = b.center - b.extents, h = b.center + b.extents;
                    lo = new Vector3(Mathf.Min(lo.x, l.x), Mathf.Min(lo.y, l.y), Mathf.Min(lo.z, l.z));
                    hi = new Vector3(Mathf.Max(hi.x, h.x), Mathf.Max(hi.y, h.y), Mathf.Max(hi.z, h.z));
                }
                return new Bounds((lo + hi) * 0.5f, hi - lo);
            }
        }
    }
}
