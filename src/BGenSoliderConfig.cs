/*
 * Loads a build's bring-point settings from its DRCPNBGenSCfg row; LoadCfg replaces m_szAllBPoints
 * with a one-entry list, or leaves it untouched and returns false when the build id has no row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BGenSoliderConfig : BDCfg
{
    public List<int> AllMonster()
    {
        List<int> items = new List<int>();
        Fun.YJLog("BGenSoliderConfig " + name + " monsters " + Fun.ListToString(items));
        return items;
    }

    [Serializable]
    public class BringConfig
    {
        public int nBGenId = 0;
        public string sName = "DefaultBringPoint";
        public Vector3 pCenter;
        public Vector3 pRadius = Vector3.one * 5;
        public Vector3 pRotate = Vector3.zero;
        public List<int> szUnlockBIds = new List<int>();
        public List<int> szBringIds = new List<int>();
        public int m_nTouchID;

        /// <summary>
        /// NonSerialized keeps these runtime flags out of serialized data.
        /// </summary>
        [NonSerialized]
        public bool bActived = false;

        [NonSerialized]
        public bool bAlreadyGen = false;

        /// <summary>
        /// szUnlockBIds and szBringIds are assigned by reference, so they are the row's own lists;
        /// both runtime flags start from the row's values.
        /// </summary>
        public BringConfig(JalveDex.DRCPNBGenSCfg szData)
        {
            nBGenId = szData.nBGenId;
            sName = szData.sName;
            pCenter = Fun.GetV3(szData.pCenter);
            pRadius = Fun.GetV3(szData.pRadius);
            pRotate = Fun.GetV3(szData.pRotate);
            m_nTouchID = szData.m_nTouchID;
            szUnlockBIds = szData.szUnlockBIds;
            szBringIds = szData.szBringIds;
            bActived = szData.bActived;
            bAlreadyGen = szData.bAlreadyGen;
        }
    }

    public List<BringConfig> m_szAllBPoints = new List<BringConfig>();

    public override bool LoadCfg(int nBId)
    {
        if (!JalveDex.DRCPNBGenSCfg.m_szDict.TryGetValue(nBId, out var pRow)) return false;
        m_szAllBPoints = new List<BringConfig> { new BringConfig(pRow) };
        return true;
    }
}
