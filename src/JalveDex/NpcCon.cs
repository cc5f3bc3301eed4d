namespace JalveDex
{
    /// <summary>
    /// An NPC's service controller: whether its main action (transfer, selection) is open, and the
    /// extra controller of a once-only service (gamble, wish) that ends when used.
    /// </summary>
    public class NpcCon
    {
        public Npc m_pNpcObj;
        public NpcExtraConBase m_pNpcExtraConBase = new NpcExtraConBase();
        bool? m_bMainAcOpen;

        public NpcCon(Npc pNpc)
        {
            m_pNpcObj = pNpc;
        }

        /// <summary>Null until set: then the room's teleport state decides.</summary>
        public bool? IsMainAcOpen()
        {
            return m_bMainAcOpen;
        }

        public void SetAcOpen(bool bOpen)
        {
            m_bMainAcOpen = bOpen;
            m_pNpcObj?.m_pNpcNetworkEntity?.SetAcOpen(bOpen);
        }
    }

    /// <summary>
    /// A once-only service: over once EndOk was called.
    /// </summary>
    public class NpcExtraConBase
    {
        bool m_bOver;

        public void EndOk()
        {
            m_bOver = true;
        }

        public bool IsOver()
        {
            return m_bOver;
        }
    }
}
