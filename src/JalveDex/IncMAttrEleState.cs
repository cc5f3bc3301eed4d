/*
 * Rebuilds a saved element state. The constructor reads the config id, level and upgrade pass time
 * as ints from the first three ArrayList entries, in that order, then looks up the config by id.
 */
using System.Collections;
using UnityEngine;

namespace JalveDex
{
    public class IncMAttrEleState
    {
        public DRCPNFAEleIncMAttr EleCfgData { get; protected set; } = null;

        public int EleCfgId { get; protected set; } = 0;

        public int CurLvl { get; protected set; } = 1;

        public int UpGradePassTime { get; protected set; } = 0;

        public IncMAttrEleState(ArrayList szData)
        {
            int nIndex = 0;
            this.EleCfgId = (int)szData[nIndex++];
            this.CurLvl = (int)szData[nIndex++];
            this.UpGradePassTime = (int)szData[nIndex++];

            this.EleCfgData = DRCPNFAEleIncMAttr.GetCfgData(this.EleCfgId);
        }
    }
}
