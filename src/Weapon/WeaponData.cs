namespace JalveDex
{
    /// <summary>
    /// A weapon's data as its holders read it: the row (m_pWeaponCfg) and the values taken from it,
    /// plus, for a shown model, its serial id, model and owner.
    /// </summary>
    public class WeaponData
    {
        public int m_nSerialId;
        public int m_nModelId;
        public int m_nOwnerId;
        public int m_nWeaponId;
        public DRCPNWeapon m_pWeaponCfg;

        public WeaponData(int serialId, int modelId, int ownerId, int weaponId)
        {
            m_nSerialId = serialId;
            m_nModelId = modelId;
            m_nOwnerId = ownerId;
            m_nWeaponId = weaponId;
            m_pWeaponCfg = DRCPNWeapon.GetConfig(weaponId);
        }

        public int Id => m_nWeaponId;
        public Weapon_Type m_nWeaponType => (Weapon_Type)(m_pWeaponCfg?.m_nWeaponType ?? 0);
        public int fireCountLimit => m_pWeaponCfg?.fireCountLimit ?? 1;
        public int shootSkill => m_pWeaponCfg?.shootSkill ?? -1;
    }
}
