using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// The state of an encounter NPC: common (not started), in progress, won or lost. Using it starts
    /// the encounter's fight through the room's encounter manager.
    /// </summary>
    public class NpcEnFightCtrl : MonoBehaviour
    {
        public const int EN_NPC_STATE_COMMON = 0;
        public const int EN_NPC_STATE_PROCESS = 1;
        public const int EN_NPC_STATE_SUCCESS = 2;
        public const int EN_NPC_STATE_FAILED = 3;

        public int CurState { get; private set; } = EN_NPC_STATE_COMMON;
        public NpcData m_pNpcData;
        EnFightEleMgr m_pMgr;

        public void Init(EnFightEleMgr pMgr, NpcData pNpcData, int nState)
        {
            m_pMgr = pMgr;
            m_pNpcData = pNpcData;
            CurState = nState;
        }

        /// <summary>
        /// Starts the fight when it has not been won yet and is not running.
        /// </summary>
        public void StartFight()
        {
            if (CurState == EN_NPC_STATE_PROCESS || CurState == EN_NPC_STATE_SUCCESS) return;
            SetEnNpcState(EN_NPC_STATE_PROCESS);
            m_pMgr?.StartEleFight(m_pNpcData, this);
        }

        public void SetEnNpcState(int nState)
        {
            CurState = nState;
        }

        public void ResetEle()
        {
            CurState = EN_NPC_STATE_COMMON;
        }
    }
}
