using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Way points placed in a scene for a unit to patrol: its children, in order.
/// </summary>
public class AIWayPointPatrol : MonoBehaviour
{
    public bool m_bLoop = true;

    public List<Vector3> GetWayPoints()
    {
        var szPoints = new List<Vector3>();
        for (int i = 0; i < transform.childCount; i++) szPoints.Add(transform.GetChild(i).position);
        return szPoints;
    }
}
