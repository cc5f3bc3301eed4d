/*
 * Converts a build's task-note row into a BTNRCfgItem; LoadCfg replaces m_szAllTaskNote with a
 * one-item list, or returns false when the build id has no row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//采集任务配置
public class BTNRCfg : BDCfg
{
    [Serializable]
    public class BTNRCfgItem
    {
        public Vector3 pCenter;
        public int m_nTouchID;
        public Vector3 pRadius = Vector3.one * 5;
        public Vector3 pRotate = Vector3.zero;

        public int nGameAreaId = 0;

        public int fWaitPMilSec = 0;

        public List<Vector3> szTagPos = new List<Vector3>();
        //触发完成后将一堆门锁上
        public List<int> szLockDoor = new List<int>();

        [NonSerialized]
        public bool bActived = false;


        /// <summary>
        /// Positions go through Fun.GetV3, while szLockDoor is the row's own list assigned by
        /// reference; bActived is not read from the row and starts false.
        /// </summary>
        public BTNRCfgItem(JalveDex.DRCPNBTNRCfg szData)
        {
            pCenter = Fun.GetV3(szData.pCenter);
            pRadius = Fun.GetV3(szData.pRadius);
            pRotate = Fun.GetV3(szData.pRotate);
            szLockDoor = szData.szLockDoor;
            nGameAreaId = szData.nGameAreaId;
            m_nTouchID = szData.m_nTouchID;
            fWaitPMilSec = szData.fWaitPMilSec;
            for (int i = 0; i < szData.szTagPos.Count; i++)
                szTagPos.Add(Fun.GetV3(szData.szTagPos[i]));
        }

    }

    /// <summary>
    /// Empty until LoadCfg succeeds.
    /// </summary>
    public List<BTNRCfgItem> m_szAllTaskNote = new List<BTNRCfgItem>();

    public override bool LoadCfg(int nBId)
    {
        if (!JalveDex.DRCPNBTNRCfg.m_szDict.TryGetValue(nBId, out var pRow)) return false;
        m_szAllTaskNote = new List<BTNRCfgItem> { new BTNRCfgItem(pRow) };
        return true;
    }
}
