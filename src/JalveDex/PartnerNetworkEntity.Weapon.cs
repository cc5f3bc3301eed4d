using Mirror;

namespace JalveDex
{
    /// <summary>
    /// The player's weapon and pick-up commands: fire, reload, switch to the other slot, pick a drop,
    /// pick all drops, and the smith's enhance (the rules are in TryApplySmithEnhance).
    /// </summary>
    public partial class PartnerNetworkEntity
    {
        [Command]
        public void CmdWeaponFire()
        {
            m_partner?.m_pWeaponManager?.Fire();
        }

        [Command]
        public void CmdWeaponReload()
        {
            m_partner?.m_pWeaponManager?.Reload();
        }

        /// <summary>
        /// Makes the other slot the main weapon and equips it; refused when that slot is empty.
        /// </summary>
        [Command]
        public void CmdSwitchWeapon()
        {
            var up = m_partner?.partnerNetworkEntityUp;
            if (up == null || m_partner.m_pData == null)
                return;
            int secPos = up.GetSecWeaponPos();
            if (!m_partner.m_pData.weaponDic.TryGetValue(secPos, out var weapon) || weapon == null)
                return;
            up.mainWeaponPos = secPos;
            m_partner.m_pWeaponManager.EquipWeapon(weapon);
        }

        [Command]
        public void CmdPickDropItem(uint dropUId)
        {
            m_partner?.m_dropItemMgr?.PickItem(dropUId);
        }

        [Command]
        public void CmdPickAllDrop()
        {
            m_partner?.m_dropItemMgr?.PickAll(false);
        }

        /// <summary>
        /// Enhances one of the player's weapons at a smith; the slot holding it is synced again so the
        /// client sees the new level.
        /// </summary>
        [Command]
        public void CmdSmithEnhanceWeapon(int npcId, int smithId, int weaponUniqueId)
        {
            if (m_partner == null || !TryApplySmithEnhance(npcId, smithId, weaponUniqueId, out _))
                return;
            var up = m_partner.partnerNetworkEntityUp;
            foreach (var slot in up != null ? new[] { up.weaponOne, up.weaponTow } : new SyncWeaponData[0])
            {
                if (slot.m_weaponItemData?.m_nUniqueID == weaponUniqueId)
                    slot.MarkItemChanged();
            }
        }
    }
}
