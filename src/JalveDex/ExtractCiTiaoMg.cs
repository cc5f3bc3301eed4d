using System.Collections.Generic;

namespace JalveDex
{
    /// <summary>
    /// Word draws the run gives in a row (on entering a room, on reviving): each draw waits for the
    /// player's choice in the one before it.
    /// </summary>
    public class ExtractCiTiaoMg
    {
        readonly Partner m_pPartner;
        readonly Queue<int> m_szWaitDraw = new Queue<int>();
        bool m_bChange;

        public ExtractCiTiaoMg(Partner partner)
        {
            m_pPartner = partner;
        }

        /// <summary>Marks whether the draws follow a room change (a new room drops the ones still waiting).</summary>
        public void SetChange(bool bChange)
        {
            if (bChange && !m_bChange)
                m_szWaitDraw.Clear();
            m_bChange = bChange;
        }

        /// <summary>Queues a draw of this group and opens it when no other offer is open.</summary>
        public void ContinuousExtractCiTia(int nDrawId, bool bUnlockFirst = false)
        {
            if (nDrawId <= 0)
                return;
            m_szWaitDraw.Enqueue(nDrawId);
            if (m_szWaitDraw.Count == 1)
                OpenNext();
        }

        void OpenNext()
        {
            while (m_szWaitDraw.Count > 0)
            {
                if (m_pPartner.m_rougeSkillMgr.OpenAwardUI(m_szWaitDraw.Peek(), OnSelected, null))
                    return;
                m_szWaitDraw.Dequeue();
            }
            m_bChange = false;
        }

        void OnSelected(int wordEntryId)
        {
            if (m_szWaitDraw.Count > 0)
                m_szWaitDraw.Dequeue();
            OpenNext();
        }
    }
}
