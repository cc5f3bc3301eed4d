namespace JalveDex
{
    /// <summary>
    /// The server side of a partner's controls: what its weapon managers ask of it (reload, stop
    /// shooting, stop reloading) and the aim kind its client uses.
    /// </summary>
    public class PartnerCtrl
    {
        private readonly Partner m_pPartner;
        /// <summary>1: the client aims on its own (no reload on an empty clip here).</summary>
        public int nAimType;

        public PartnerCtrl(Partner partner)
        {
            m_pPartner = partner;
        }

        public void WeaponReload(WeaponManager manager)
        {
            manager?.Reload();
        }

        public void BreakWeaponShoot()
        {
            if (m_pPartner.m_pPlayerWeapon != null) m_pPartner.m_pPlayerWeapon.firing = false;
        }

        public void BreakWeaponReload(bool bBreak)
        {
            if (bBreak) m_pPartner.m_pPlayerWeapon?.BreakReload();
        }
    }
}
