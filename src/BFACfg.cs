/*
 * Turns a build's spawn-area table row into a tree of areas, inside areas, position modules and
 * position sets, then hands out spawn points from it. LoadCfg builds one FAInfo; FAInfo builds its
 * InsideAInfo list, and the init pass folds each inside area's own position sets into a default
 * APosModule and indexes everything by id. Callers choose a module with SetWorkModule, shuffle its
 * sets with GenSortedPos, then draw points one at a time through GetPos or GetFreePos.
 * GetNewAcData flattens the inside areas into game action entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BFACfg : BDCfg
{


    public List<FAInfo> m_szFACfg;

    /// <summary>
    /// The build's spawn areas come from its DRCPNBFACfg row, then get indexed by InitCfg.
    /// </summary>
    public override bool LoadCfg(int nBId)
    {
        if (!JalveDex.DRCPNBFACfg.m_szDict.TryGetValue(nBId, out var pRow)) return false;
        // The FAInfo constructor already runs InitInsideAreaCfg once; InitCfg runs it again, which
        // only rebuilds the dictionaries because the sets have moved into a module by then.
        m_szFACfg = new List<FAInfo> { new FAInfo(pRow) };
        // Emptied first because InitCfg fills it with Dictionary.Add, which throws on a key
        // already present.
        m_szFAInfo = new Dictionary<int, FAInfo>();
        return InitCfg();
    }

    /// <summary>
    /// The &amp;= keeps going after a failed check so every entry is still indexed; the result is
    /// false if any check failed or anything threw, such as two entries sharing an m_nFAIndex.
    /// </summary>
    public bool InitCfg()
    {
        bool bValid = true;
        try
        {
            for (int i = 0; i < m_szFACfg.Count; i++)
            {
                bValid &= m_szFACfg[i].InitInsideAreaCfg();
                m_szFAInfo.Add(m_szFACfg[i].m_nFAIndex, m_szFACfg[i]);
            }
        }
        catch
        {
            return false;
        }

        return bValid;
    }

    /// <summary>
    /// Walks areas and inside areas in list order; nNum encodes both positions, so the second
    /// area's third inside area gives 2000 + 2*10 + 3 = 2023.
    /// </summary>
    override public List<GameAcConfig.GameAcData> GetNewAcData()
    {
        List<GameAcConfig.GameAcData> szData = new List<GameAcConfig.GameAcData>();

        for (int i = 0; i < m_szFACfg.Count; i++)
        {
            for (int j = 0; j < m_szFACfg[i].m_szIAList.Count; j++)
            {
                GameAcConfig.GameAcData pData = new GameAcConfig.GameAcData();

                pData.nNum = 2000 + (i + 1) * 10 + (j + 1);
                pData.pCenter = m_szFACfg[i].m_szIAList[j].m_pAreaCenter;
                pData.pRadius = m_szFACfg[i].m_szIAList[j].m_pAreaSize;
                pData.pRotate = m_szFACfg[i].m_szIAList[j].pRotate;
                pData.nGameAcConfigId = 1005;

                szData.Add(pData);
            }

        }

        return szData;
    }

    public Dictionary<int, FAInfo> m_szFAInfo = new Dictionary<int, FAInfo>();

    /// <summary>
    /// One spawn point; the Vector3 constructor leaves m_nPatrol at 0, which InitPosCfg counts as
    /// invalid.
    /// </summary>
    [Serializable]
    public class PosInfo
    {
        public Vector3 m_szPos;
        public int m_nYRotate;
        public int m_nPatrol;

        public PosInfo(Vector3 szPos)
        {
            m_szPos = szPos;
        }

        public PosInfo(JalveDex.DRCPNBFACfg.PosInfo pPos)
        {
            m_nYRotate = pPos.m_nYRotate;
            m_nPatrol = pPos.m_nPatrol;

            m_szPos = Fun.GetV3(pPos.m_szPos);
        }
    }

    /// <summary>
    /// A numbered set of spawn points plus a shuffled queue drawn from them: GenSortedPos fills the
    /// queue and GetPos takes from its front.
    /// </summary>
    [Serializable]
    public class PosSetInfo
    {
        public int m_nAPIndex;
        public List<PosInfo> m_szPosList = new List<PosInfo>();

        List<PosInfo> m_szSortedPos = new List<PosInfo>();

        public PosSetInfo(JalveDex.DRCPNBFACfg.PosSetInfo pSet)
        {
            m_nAPIndex = pSet.m_nAPIndex;

            for (int j = 0; j < pSet.m_szPosList.Count; j++)
                m_szPosList.Add(new PosInfo(pSet.m_szPosList[j]));
        }

        public bool InitPosCfg()
        {
            if (m_szPosList.Count <= 0)
            {
                return false;
            }

            bool bValid = true;

            for (int i = 0; i < m_szPosList.Count; i++)
            {
                if (m_szPosList[i].m_nPatrol <= 0)
                {
                    bValid = false;
                }
            }

            return bValid;
        }

        // 随机生成一个出生点队列
        // 同时可以将出生点打乱，增加随机性
        public void GenSortedPos(Vector3 orginPos, Vector3 halfBorder)
        {
            m_szSortedPos = new List<PosInfo>();

            List<PosInfo> temp = new List<PosInfo>(m_szPosList);

            // Draws and removes one point per pass until one is left; with points A, B, C, drawing
            // B then A yields the queue B, A, C.
            while (temp.Count > 1)
            {

                // Random.Range with int bounds excludes the upper bound and the modulo folds the
                // draw into 0..Count-1; with 3 points a draw of 14999 gives index 2.
                int nIndex = UnityEngine.Random.Range(0, temp.Count * 10000) % temp.Count;

                // A zero halfBorder turns the filter off; otherwise a point Fun.PointInArea
                // rejects is skipped but still removed, so it is not drawn again.
                if (halfBorder == Vector3.zero || Fun.PointInArea(temp[nIndex].m_szPos, orginPos, halfBorder))
                    m_szSortedPos.Add(temp[nIndex]);

                temp.RemoveAt(nIndex);
            }

            // The last point gets the same filter after the loop, so m_szPosList must hold at
            // least one point or temp[0] throws.
            if (halfBorder == Vector3.zero || Fun.PointInArea(temp[0].m_szPos, orginPos, halfBorder))
                // 最后保留一个
                m_szSortedPos.Add(temp[0]);

        }

        public PosInfo GetPos()
        {
            if (m_szSortedPos == null || m_szSortedPos.Count <= 0)
                return null;

            PosInfo pBase = m_szSortedPos[0];

            m_szSortedPos.RemoveAt(0);

            return pBase;
        }

        public bool HaveFreePos()
        {
            if (m_szSortedPos == null)
                return false;

            return m_szSortedPos.Count > 0;
        }

    }

    [Serializable]
    public class APosModule
    {

        public int m_nGAreaID;
        public int m_nDealyMilSec = 0;  //动作延时
        public int m_nTouchID;
        /// <summary>
        /// Rebuilds m_szAPos keyed by m_nAPIndex; a repeated index makes Dictionary.Add throw, and
        /// every set is still checked after one fails.
        /// </summary>
        public bool InitPSCfg()
        {
            bool bValid = true;

            m_szAPos = new Dictionary<int, PosSetInfo>();

            for (int i = 0; i < m_szAPList.Count; i++)
            {
                bValid &= m_szAPList[i].InitPosCfg();
                m_szAPos.Add(m_szAPList[i].m_nAPIndex, m_szAPList[i]);
            }

            return bValid;
        }

        public List<PosSetInfo> m_szAPList = new List<PosSetInfo>();

        public Dictionary<int, PosSetInfo> m_szAPos = new Dictionary<int, PosSetInfo>();
    }

    [Serializable]
    public class InsideAInfo
    {
        public int m_nInsideIdx;
        public int m_nGAreaID;

        public List<int> m_szPreCAIds = new List<int>();
        public int m_nDealyMilSec;  //动作延时

        public Vector3 m_pAreaCenter;
        public Vector3 m_pAreaSize;
        public int m_nTouchID;

        public Vector3 pRotate = Vector3.zero;

        public List<PosSetInfo> m_szAPList = new List<PosSetInfo>();
        public List<APosModule> m_szAModuleList = new List<APosModule>();

        public APosModule m_pCurModule = null;

        public float m_fFeelRadius = -1;

        public Dictionary<int, PosSetInfo> m_szAPos = new Dictionary<int, PosSetInfo>();

        public List<List<int>> SzSBInfo = new List<List<int>>();

        public int m_nSAmount = 0;

        /// <summary>
        /// Copies the row; m_szAModuleList stays empty and m_nDealyMilSec stays 0 here, so
        /// FillOrginCfg later builds the default module from these values.
        /// </summary>
        public InsideAInfo(JalveDex.DRCPNBFACfg.InsideAInfo pIArea)
        {
            m_nInsideIdx = pIArea.m_nInsideIdx;
            m_nGAreaID = pIArea.m_nGAreaID;
            m_pAreaCenter = Fun.GetV3(pIArea.m_pAreaCenter);
            m_pAreaSize = Fun.GetV3(pIArea.m_pAreaSize);
            pRotate = Fun.GetV3(pIArea.pRotate);
            m_nTouchID = pIArea.m_nTouchID;
            m_szPreCAIds = new List<int>(pIArea.m_szPreCAIds);

            m_szAPList = new List<PosSetInfo>();

            for (int j = 0; j < pIArea.m_szAPList.Count; j++)
                m_szAPList.Add(new PosSetInfo(pIArea.m_szAPList[j]));
        }

        /// <summary>
        /// m_pCurModule must be set first. A module GAreaID above zero requires that game area to
        /// have ended, and every id in m_szPreCAIds must appear in szClearArea.
        /// </summary>
        public bool CanActive(List<int> szEndGameId, List<int> szClearArea)
        {
            // Example: module game area 5 with szEndGameId {3, 5}, m_szPreCAIds {7} and
            // szClearArea {7, 8} returns true; a game area of 0 or less skips the first check and
            // an empty prerequisite list skips the second.
            if (m_pCurModule.m_nGAreaID > 0)
                if (!szEndGameId.Contains(m_pCurModule.m_nGAreaID))
                    return false;

            for (int i = 0; i < m_szPreCAIds.Count; i++)
                if (szClearArea.IndexOf(m_szPreCAIds[i]) == -1)
                    return false;
            return true;
        }

        /// <summary>
        /// Acts only when no module exists yet and there is at least one set.
        /// </summary>
        public void FillOrginCfg()
        {
            if (m_szAModuleList.Count > 0 || m_szAPList.Count <= 0)
                return;

            APosModule pOrgin = new APosModule();

            pOrgin.m_nTouchID = m_nTouchID;
            pOrgin.m_nGAreaID = m_nGAreaID;
            pOrgin.m_nDealyMilSec = m_nDealyMilSec;
            // The module holds the same PosSetInfo objects, so clearing m_szAPList below empties
            // only this list, and any later call returns early.
            pOrgin.m_szAPList.AddRange(m_szAPList);



            m_szAModuleList.Add(pOrgin);

            m_szAPList.Clear();

            //只清空数据，因为默认m_szAPList里填充了东西，应该配置里会有冗余数据
        }

        /// <summary>
        /// Must run before any position lookup, since it creates the default module and each
        /// module's m_szAPos. Its own m_szAPos and SzSBInfo are reset to empty; lookups go through
        /// m_pCurModule instead.
        /// </summary>
        public bool InitPSCfg()
        {
            FillOrginCfg();

            bool bValid = true;

            m_szAPos = new Dictionary<int, PosSetInfo>();

            SzSBInfo = new List<List<int>>();

            for (int i = 0; i < m_szAModuleList.Count; i++)
            {
                bValid &= m_szAModuleList[i].InitPSCfg();
            }

            return bValid;
        }

        /// <summary>
        /// Set this before CanActive, GetPos, GenSortedPos or GetFreePos, which all read
        /// m_pCurModule without a null check.
        /// </summary>
        public void SetWorkModule(APosModule pModule)
        {
            m_pCurModule = pModule;
        }

        public PosInfo GetPos(int nPIdx)
        {
            if (m_pCurModule.m_szAPos.ContainsKey(nPIdx))
            {
                // An exhausted set is reshuffled on demand around origin zero with a half size of
                // 10000 per axis; the result is still null if Fun.PointInArea rejects every point.
                if (!m_pCurModule.m_szAPos[nPIdx].HaveFreePos())
                    m_pCurModule.m_szAPos[nPIdx].GenSortedPos(Vector3.zero, new Vector3(10000, 10000, 10000));

                return m_pCurModule.m_szAPos[nPIdx].GetPos();
            }
            else
                return null;
        }

        public void GenSortedPos(Vector3 orginPos, Vector3 halfBorder)
        {
            foreach (var item in m_pCurModule.m_szAPos)
                item.Value.GenSortedPos(orginPos, halfBorder);
        }

        /// <summary>
        /// Returns the next point of the first non-empty set in dictionary order. It never
        /// reshuffles, so it yields null before GenSortedPos has run and once every queue is
        /// drained.
        /// </summary>
        public PosInfo GetFreePos()
        {
            foreach (var item in m_pCurModule.m_szAPos)
            {
                PosInfo pPos = item.Value.GetPos();

                if (pPos != null)
                    return pPos;
            }

            return null;
        }

    }

    [Serializable]
    public class FAInfo
    {
        public int m_nFAIndex;

        public Vector3 m_pCenter;
        public Vector3 m_pSize;

        public List<InsideAInfo> m_szIAList;

        public Dictionary<int, InsideAInfo> m_szAInsideA = new Dictionary<int, InsideAInfo>();

        public FAInfo(JalveDex.DRCPNBFACfg pFA)
        {
            m_nFAIndex = pFA.m_nFAIndex;
            m_pCenter = Fun.GetV3(pFA.m_pCenter);
            m_pSize = Fun.GetV3(pFA.m_pSize);

            m_szIAList = new List<InsideAInfo>();

            for (int j = 0; j < pFA.m_szIAList.Count; j++)
                m_szIAList.Add(new InsideAInfo(pFA.m_szIAList[j]));

            // Grouping into modules happens here even if InitCfg never runs; the validity result
            // is dropped.
            InitInsideAreaCfg();
        }

        public bool InitInsideAreaCfg()
        {
            m_szAInsideA = new Dictionary<int, InsideAInfo>();

            bool bValid = true;

            for (int i = 0; i < m_szIAList.Count; i++)
            {
                bValid &= m_szIAList[i].InitPSCfg();

                m_szAInsideA.Add(m_szIAList[i].m_nInsideIdx, m_szIAList[i]);
            }
            return bValid;
        }

        public PosInfo GetPos(int nInsideIdx, int nPIdx)
        {
            if (m_szAInsideA.ContainsKey(nInsideIdx))
                return m_szAInsideA[nInsideIdx].GetPos(nPIdx);
            else
                return null;
        }

        public void GenSortedPos(Vector3 orginPos, Vector3 halfBorder)
        {
            foreach (var item in m_szAInsideA)
                item.Value.GenSortedPos(orginPos, halfBorder);
        }

        public PosInfo GetInsideFreePos(int nInsideId)
        {
            if (m_szAInsideA.ContainsKey(nInsideId))
                return m_szAInsideA[nInsideId].GetFreePos();
            else
                return null;
        }

        public PosInfo GetFreePos()
        {
            foreach (var item in m_szAInsideA)
            {
                PosInfo pPos = item.Value.GetFreePos();

                if (pPos != null)
                    return pPos;
            }

            return null;
        }
    }
}
