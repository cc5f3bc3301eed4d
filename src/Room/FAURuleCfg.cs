using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A room's fixed points, relative to the room: its entrances (x, y, z, yaw), the reward box, the
/// element positions by point type, and the point caches skills aim at. Element positions are handed
/// out once each until InitElePos frees them again.
/// </summary>
public class FAURuleCfg : MonoBehaviour
{
    [Serializable]
    public class ElePos
    {
        public int nType;
        public Vector4 pPos;
    }

    [Serializable]
    public class PointCache
    {
        public List<Vector4> szPos = new List<Vector4>();
    }

    /// <summary>Where a hidden room places a player: position and yaw.</summary>
    [Serializable]
    public class HRPosInfo
    {
        public Vector4 m_pPos;
        public Vector3 m_pRot;
    }

    public List<Vector4> m_szInPos = new List<Vector4>();
    public Vector4 m_pBoxPos = Vector4.zero;
    public List<ElePos> m_szElePos = new List<ElePos>();
    public List<PointCache> m_szPointCache = new List<PointCache>();
    readonly List<ElePos> m_szFreeEle = new List<ElePos>();

    public void InitElePos()
    {
        m_szFreeEle.Clear();
        m_szFreeEle.AddRange(m_szElePos);
    }

    /// <summary>
    /// The entrance nIndex (the first when out of range); the yaw goes to pRot.
    /// </summary>
    public Vector4 GetCfgIn(ref int nIndex, ref Vector3 pRot)
    {
        if (m_szInPos.Count == 0)
        {
            nIndex = 0;
            pRot = Vector3.zero;
            return Vector4.zero;
        }
        if (nIndex < 0 || nIndex >= m_szInPos.Count) nIndex = 0;
        pRot = new Vector3(0, m_szInPos[nIndex].w, 0);
        return m_szInPos[nIndex];
    }

    public Vector4 GetCfgGBoxPox(ref Vector3 pRot)
    {
        pRot = new Vector3(0, m_pBoxPos.w, 0);
        return m_pBoxPos;
    }

    /// <summary>
    /// A random free element position of one of the types (any type when none is given), taken
    /// out of the free list; the room's first entrance when none is left.
    /// </summary>
    public Vector4 GetFreePos(List<int> szTypes, ref Vector3 pRot)
    {
        var szCan = m_szFreeEle.FindAll(ele => szTypes == null || szTypes.Count == 0 || szTypes.Contains(ele.nType));
        if (szCan.Count == 0)
        {
            int nIndex = 0;
            return GetCfgIn(ref nIndex, ref pRot);
        }
        ElePos pEle = szCan[UnityEngine.Random.Range(0, szCan.Count)];
        m_szFreeEle.Remove(pEle);
        pRot = new Vector3(0, pEle.pPos.w, 0);
        return pEle.pPos;
    }

    public List<Vector4> GetPointCache(int nIndex)
    {
        if (nIndex < 0 || nIndex >= m_szPointCache.Count) return null;
        return m_szPointCache[nIndex].szPos;
    }
}
