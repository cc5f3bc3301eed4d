namespace JalveDex
{
    /// <summary>
    /// The room's explosions: made on first use, so a room that never blows anything up has none.
    /// </summary>
    public partial class GamePlay
    {
        private BobmMgr m_pBobmMgr;

        public BobmMgr m_bobmMgr => m_pBobmMgr ??= new BobmMgr(this);

        /// <summary>Team buffs, per unit that gives them.</summary>
        public TeamBuffCtrl GetTeamBuffCtrl(TargetableObjectData pData)
        {
            if (!m_szTeamBuffCtrl.TryGetValue(pData, out var pCtrl))
            {
                pCtrl = new TeamBuffCtrl(pData);
                m_szTeamBuffCtrl.Add(pData, pCtrl);
            }
            return pCtrl;
        }

        private readonly System.Collections.Generic.Dictionary<TargetableObjectData, TeamBuffCtrl> m_szTeamBuffCtrl = new();
    }
}
