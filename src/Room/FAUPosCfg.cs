using System;
using System.Collections.Generic;
using JalveDex;
using UnityEngine;

/// <summary>
/// Spawn areas laid out around a point at run time (the player, an encounter), instead of fixed in
/// the room: each area is a ring of points at a distance in the plane given by two axes; monsters
/// take the free points of their preferred orders first.
/// </summary>
public class FAUPosCfg : MonoBehaviour
{
    [Serializable]
    public class AreaCfg
    {
        public int m_nTouchID;
        public int m_nDealyMilSec;
        public int m_nGAreaID;
        public List<int> m_szPreCAIds = new List<int>();
        public float m_fDis = 5f;
        public int m_nPosAmount = 8;
        public List<BFACfg.PosInfo> m_szFree = new List<BFACfg.PosInfo>();

        /// <summary>
        /// The area's game area must have ended (when it has one) and all earlier areas it waits
        /// on must be cleared.
        /// </summary>
        public bool CanActive(List<int> szEndGameId, List<int> szClearArea)
        {
            if (m_nGAreaID > 0 && !szEndGameId.Contains(m_nGAreaID)) return false;
            for (int i = 0; i < m_szPreCAIds.Count; i++)
            {
                if (!szClearArea.Contains(m_szPreCAIds[i])) return false;
            }
            return true;
        }
    }

    public List<AreaCfg> m_szIAList = new List<AreaCfg>();
    int m_nCurArea = 0;

    public void InitArea(Vector3 pCenter, Vector3 pRight, Vector3 pForward)
    {
        InitArea(pCenter, pRight, pForward, null);
    }

    /// <summary>
    /// Lays each area's points on its ring around pCenter; a PointValid keeps the ring within
    /// its distances.
    /// </summary>
    public void InitArea(Vector3 pCenter, Vector3 pRight, Vector3 pForward, PointValid pValid)
    {
        m_nCurArea = 0;
        foreach (var pArea in m_szIAList)
        {
            float fDis = pValid != null ? Mathf.Clamp(pArea.m_fDis, pValid.m_fMinDis, Mathf.Max(pValid.m_fMinDis, pValid.m_fMaxDis)) : pArea.m_fDis;
            pArea.m_szFree.Clear();
            int nAmount = Mathf.Max(1, pArea.m_nPosAmount);
            for (int i = 0; i < nAmount; i++)
            {
                float fAngle = 2 * Mathf.PI * i / nAmount;
                Vector3 vPos = pCenter + (pRight.normalized * Mathf.Cos(fAngle) + pForward.normalized * Mathf.Sin(fAngle)) * fDis;
                pArea.m_szFree.Add(new BFACfg.PosInfo(vPos) { m_nYRotate = (int)(fAngle * Mathf.Rad2Deg) });
            }
        }
    }

    /// <summary>
    /// Scenes may split the areas; every area keeps its own ring here.
    /// </summary>
    public void InitAreaSlipByScene(DRCPNScene pScene)
    {
        m_nCurArea = 0;
    }

    /// <summary>
    /// A free point of the area in turn: the preferred order nOrder first, then the others in
    /// szOrders; null once every area is used up.
    /// </summary>
    public BFACfg.PosInfo GetFreePos(int nOrder, List<int> szOrders)
    {
        var szTry = new List<int> { nOrder };
        if (szOrders != null) szTry.AddRange(szOrders);
        foreach (int nIdx in szTry)
        {
            int nArea = nIdx - 1;
            if (nArea >= 0 && nArea < m_szIAList.Count && m_szIAList[nArea].m_szFree.Count > 0) return Take(m_szIAList[nArea]);
        }
        for (int i = 0; i < m_szIAList.Count; i++)
        {
            var pArea = m_szIAList[(m_nCurArea + i) % m_szIAList.Count];
            if (pArea.m_szFree.Count > 0)
            {
                m_nCurArea = (m_nCurArea + i + 1) % m_szIAList.Count;
                return Take(pArea);
            }
        }
        return null;
    }

    static BFACfg.PosInfo Take(AreaCfg pArea)
    {
        var pPos = pArea.m_szFree[0];
        pArea.m_szFree.RemoveAt(0);
        return pPos;
    }
}
