/*
 * Rebuilds a saved encounter from its parsed array by finding the encounter row by NPC id and
 * unpacking the group, the state and the scaled position.
 */
using System;
using System.Collections;
using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// A saved encounter: [npc cfg id, group id, state, [x*100, y*100, z*100, yaw*100]], as
    /// EnFightEleMgr.SaveEleState writes it.
    /// </summary>
    public class EnFightEleState
    {
        public DRCPNFAEleEnFight EleCfgData { get; private set; }
        public int GroupId { get; private set; }
        public int NPCState { get; private set; }
        public Vector4 NpcPos { get; private set; }

        public EnFightEleState(ArrayList szData)
        {
            // Fewer than four entries leaves every property at its default, with EleCfgData null.
            if (szData == null || szData.Count < 4) return;
            int nNpcId = Convert.ToInt32(szData[0]);
            foreach (var pCfg in DRCPNFAEleEnFight.m_szDict.Values)
            {
                // The first row with that NPC id wins. If no row matches, EleCfgData stays null,
                // but the rest is still read.
                if (pCfg.m_nNPCId == nNpcId) { EleCfgData = pCfg; break; }
            }
            GroupId = Convert.ToInt32(szData[1]);
            NPCState = Convert.ToInt32(szData[2]);
            if (szData[3] is IList szPos && szPos.Count >= 4)
            {
                // Undoes the x100 scaling, so a saved 1250 becomes 12.5. The yaw lands in w.
                NpcPos = new Vector4(Convert.ToInt32(szPos[0]) / 100f, Convert.ToInt32(szPos[1]) / 100f,
                    Convert.ToInt32(szPos[2]) / 100f, Convert.ToInt32(szPos[3]) / 100f);
            }
        }
    }
}
