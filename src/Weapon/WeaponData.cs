namespace JalveDex
{
    /// <summary>
    /// What the entity loader needs to show a weapon model for its owner.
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
    }
}
