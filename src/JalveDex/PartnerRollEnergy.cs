using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// A partner's dodge rolls: how many are ready (fractions recover over time) out of a maximum.
    /// </summary>
    public class PartnerRollEnergy
    {
        public int m_nMaxRollCount = 2;
        /// <summary>Seconds one roll takes to recover.</summary>
        public float m_fRollRecoverSpeed = 3f;
        private float m_fRollNum;

        public PartnerRollEnergy()
        {
            m_fRollNum = m_nMaxRollCount;
        }

        public float GetRollNum() => m_fRollNum;

        public void SetRollNum(float fNum)
        {
            m_fRollNum = Mathf.Clamp(fNum, 0, m_nMaxRollCount);
        }

        public void OnUpdate(float deltaTime)
        {
            if (m_fRollRecoverSpeed > 0 && m_fRollNum < m_nMaxRollCount)
            {
                SetRollNum(m_fRollNum + deltaTime / m_fRollRecoverSpeed);
            }
        }
    }
}
