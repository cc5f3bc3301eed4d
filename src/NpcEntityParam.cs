/*
 * Holds optional per-NPC placement overrides: each setter stores a vector and raises its Has flag,
 * and each Clear method lowers only the flag, leaving the last vector in place. SetEndPos stores
 * its position with no flag. A separate list collects crossing-point indices in ascending order.
 */
using UnityEngine;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Dynamic;
using TrueSync;
public class NpcEntityParam
{
    public bool m_HasEntityForward = false;
    public bool m_HasEntitySortDir = false;
    public bool m_HasEntityOffset = false;
    public bool m_UseTagetforward = false;

    public Vector3 m_EntityForward = Vector3.zero;
    public Vector3 m_EntitySortDir = Vector3.zero;
    public Vector3 m_EntityOffset = Vector3.zero;   
    public Vector3 m_EndPos = Vector3.zero;
    public List<int> m_szCorssPosIndex = new List<int>();

    public void SetEntityForward(Vector3 forward)
    {
        m_HasEntityForward = true;
        m_EntityForward = forward;
    }

    public void SetEntitySortDir(Vector3 SortDir)
    {
        m_HasEntitySortDir = true;
        m_EntitySortDir = SortDir;
    }

    public void SetEndPos(Vector3 endPos)
    {
        m_EndPos = endPos;
    }

    public void SetEntityOffset(Vector3 Offset)
    {
        m_HasEntityOffset = true;
        m_EntityOffset = Offset;
    }

    /// <summary>
    /// Appends, then re-sorts ascending. A checkCount above 0 empties the list once it holds that
    /// many entries: with checkCount 3, adding 4 to [2, 5] gives three entries and clears them. The
    /// default of -1 never clears.
    /// </summary>
    public void OnAddCrossPos(int crossPosindex, int checkCount=-1)
    {
        m_szCorssPosIndex.Add(crossPosindex);
        m_szCorssPosIndex.Sort(new NpcCrossIndexComp());

        if (checkCount > 0)
        {
            if(m_szCorssPosIndex.Count >= checkCount)
                m_szCorssPosIndex.Clear();

        }
    }

    public void ClearEntityForward()
    {
        m_HasEntityForward = false;
    }

    public void ClearEntitySortDir()
    {
        m_HasEntitySortDir = false;
    }

    public void ClearEntityOffset()
    {
        m_HasEntityOffset = false;
    }

}

/// <summary>
/// Plain ascending integer order.
/// </summary>
public class NpcCrossIndexComp : IComparer<int>
{
    public int Compare(int x, int y)
    {
        return x.CompareTo(y);
    }
}
