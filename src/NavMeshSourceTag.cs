using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Marks a scene object as ground for LocalNavMeshBuilder: a box of m_Size around the object's position plus m_Center,
/// baked by the builder of the same nIndex.
/// </summary>
public class NavMeshSourceTag : MonoBehaviour
{
    public Vector3 m_Center = Vector3.zero;
    public Vector3 m_Size = Vector3.one;
    public int nIndex = 0;

    public static List<NavMeshSourceTag> m_Tags = new List<NavMeshSourceTag>();
    // The builder indices whose sources were collected since the last clear.
    public static Dictionary<int, bool> isUpdateList = new Dictionary<int, bool>();

    void OnEnable()
    {
        m_Tags.Add(this);
    }

    void OnDisable()
    {
        m_Tags.Remove(this);
    }

    // Collects the boxes of the tags of index nIndex; false when there are none.
    public static bool Collect(ref List<NavMeshBuildSource> sources, int nIndex)
    {
        sources.Clear();
        foreach (var tag in m_Tags)
        {
            if (tag.nIndex != nIndex)
                continue;
            Vector3 pos = tag.transform.position + tag.m_Center, scale = tag.transform.lossyScale;
            var matrix = Matrix4x4.identity;
            matrix.m00 = scale.x; matrix.m11 = scale.y; matrix.m22 = scale.z;
            matrix.m03 = pos.x; matrix.m13 = pos.y; matrix.m23 = pos.z;
            sources.Add(new NavMeshBuildSource { size = tag.m_Size, transform = matrix });
        }
        isUpdateList[nIndex] = true;
        return sources.Count > 0;
    }
}
