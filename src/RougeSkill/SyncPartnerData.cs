using System.Collections.Generic;

namespace RougeSkill
{
    /// <summary>A player's hero as synced to the clients (written by GeneratedNetworkCode).</summary>
    public class SyncPartnerData
    {
        public int m_cid;
        public int m_partnerID;
        public int m_nLevel;
        public List<int> m_equipData = new List<int>();
        public List<WeaponItemData> m_weaponDatas = new List<WeaponItemData>();
        public int m_nCanReviveCount;
        public int m_weaponVersion;
    }
}
