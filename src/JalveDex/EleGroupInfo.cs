using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// One encounter element placed in a room: its element row, the element group it came from, and
    /// the position it was given (when one was saved or chosen already).
    /// </summary>
    public class EleGroupInfo
    {
        public DRCPNFAEleInfo EleCfg { get; private set; }
        public int GroupId { get; private set; }
        public Vector3 ElePos { get; set; }
        public Vector3 EleRot { get; set; }
        public bool UseExistPos { get; set; }

        public EleGroupInfo(DRCPNFAEleInfo pCfg, int nGroupId)
        {
            EleCfg = pCfg;
            GroupId = nGroupId;
        }

        public void SetPos(Vector3 pPos, Vector3 pRot)
        {
            ElePos = pPos;
            EleRot = pRot;
            UseExistPos = true;
        }
    }
}
