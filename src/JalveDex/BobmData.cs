using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// One explosion: which bomb (m_nID, its config), who set it off, where, and how far it reaches once BobmMgr has
    /// worked out the radius. It is the damage source of the hits it deals.
    /// </summary>
    public partial class BobmData : DamageFromData
    {
        public DRCPNBomb dRCPNExplodeData;
        public TargetableObj m_pOwnerObj;
        public TargetableObjectData m_pOwnerData;
        public Vector3 m_v3;
        public DamageCfgParam m_pSkillDamage;
        public SkillBombBackFunc m_pBackFunc;
        public BobmParam m_pBobmParam;
        public ForceType Forcetype;
        public float m_nJuli;
        public int m_pnBombCount;
        public bool m_directHit;

        public BobmData(int nBobmID, TargetableObj pOwner, Vector3 szPos, DamageCfgParam pSkillDamage, SkillBombBackFunc func, BobmParam bobmParam)
        {
            m_nID = nBobmID;
            m_pOwnerObj = pOwner;
            m_pOwnerData = pOwner != null ? pOwner.m_TargetableObjectData : null;
            Forcetype = pOwner != null ? pOwner.GetForceType() : ForceType.Force0;
            m_v3 = szPos;
            m_pSkillDamage = pSkillDamage;
            m_pBackFunc = func;
            m_pBobmParam = bobmParam;
        }
    }
}
