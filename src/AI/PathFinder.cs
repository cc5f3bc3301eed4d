using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Straight paths over the NavMesh for an agent, and curves through a middle point.
/// </summary>
public static class PathFinder
{
    [System.Flags]
    public enum StraightPathFlags
    {
        None = 0,
        Start = 1,
        End = 2,
        OffMeshConnection = 4,
    }

    /// <summary>
    /// The corners from start to end; false when the end can't be reached (routes then holds the partial way).
    /// </summary>
    public static bool TryFindPath(Vector3 vStart, Vector3 vEnd, int nAgentType, float fRadius, int nAreaMask,
        out Vector3[] routes, out StraightPathFlags[] flags)
    {
        var path = new NavMeshPath();
        NavMesh.CalculatePath(vStart, vEnd, nAreaMask, path);
        routes = path.corners;
        flags = new StraightPathFlags[routes.Length];
        if (routes.Length > 0)
        {
            flags[0] |= StraightPathFlags.Start;
            if (path.status == NavMeshPathStatus.PathComplete) flags[routes.Length - 1] |= StraightPathFlags.End;
        }
        return path.status == NavMeshPathStatus.PathComplete;
    }

    /// <summary>
    /// nCount points on the quadratic Bezier curve from vStart over vMiddle to vEnd, both ends included.
    /// </summary>
    public static Vector3[] GetBeizerPosList(Vector3 vStart, Vector3 vMiddle, Vector3 vEnd, int nCount)
    {
        nCount = Mathf.Max(2, nCount);
        var szPos = new Vector3[nCount];
        for (int i = 0; i < nCount; i++)
        {
            float t = (float)i / (nCount - 1), u = 1f - t;
            szPos[i] = vStart * (u * u) + vMiddle * (2f * u * t) + vEnd * (t * t);
        }
        return szPos;
    }
}
