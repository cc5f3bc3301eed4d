/*
 * Describes a line entity drawn between a start transform and a target transform, with a sustain
 * time, a follow-target switch and its owner's data. Once SetEntity is called it keeps a reference
 * to its Line, and Hide forwards to that Line.
 */
using System;
using UnityEngine;
namespace JalveDex
{
    [System.Serializable]
    public class LineData : EntityData
    {
        public int m_nSustaintime;
        public int m_nLineType;
        public bool m_bFollowTag;
        public bool m_bToHide = false;
        public Transform m_pStartTrans;
        public TargetableObjectData m_pOwnerData;
        public Transform m_pTagTrans;

        public LineData(int entityId, int typeId, int nSustaintime, Transform pStartTrans, Transform pTagTrans,TargetableObjectData pOwnerData, bool bFollowTag)
            : base(entityId, typeId)
        {
            m_nSustaintime = nSustaintime;
            m_pStartTrans = pStartTrans;
            m_pTagTrans = pTagTrans;
            m_bFollowTag = bFollowTag;
            m_pOwnerData = pOwnerData;
        }
        public void Hide()
        {
            // Set before the null check, so a hide requested before any Line is attached is still
            // recorded in the flag.
            m_bToHide = true;
            if (GetEntity() == null)
                return;
            GetEntity().Hide();
        }
        private Line m_pEntity;
        public void SetEntity(Line pline)
        {
            m_pEntity = pline;
        }
        public Line GetEntity()
        {
            return m_pEntity;
        }
    }
}
