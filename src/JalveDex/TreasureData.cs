using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// A treasure chest in a room: where it stands, its drop, its table row, and whether it is open (0 = closed).
    /// </summary>
    public partial class TreasureData : EntityData
    {
        public Vector3 m_pPos;
        public Vector3 m_pRot;
        public int m_nDiaoLuo;
        public DRCPNTreasure m_pDRCPNTreasure;
        public int IsOpen;

        public TreasureData(int entityId, int typeId) : base(entityId, typeId)
        {
        }
    }
}
