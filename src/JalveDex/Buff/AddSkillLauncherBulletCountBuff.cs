/*
 * Adds a configured amount to a partner's shootScatter entry, keyed by launcher id and source
 * unique id, and subtracts the same amount when the buff is deleted. Parameter 0 is the launcher
 * id and parameter 1 the amount. A target that is not PartnerData only gets an error log.
 */
using GHGameKit;
namespace JalveDex.Buff
{
    public class AddSkillLauncherBulletCountBuff : BuffInfo
    {
        public override void OnBuffEffect()
        {
            var partner = m_pTargetData as PartnerData;
            if (partner != null)
            {
                int launcherId = m_pData.m_szBuffParameters[0];
                int value = m_pData.m_szBuffParameters[1];
                WeaponBuffKey key = new WeaponBuffKey(launcherId, sourceUniqueID);
                // A missing key leaves count at 0, so the first buff just stores its amount. For
                // example, 0 + 3 stores 3, and a second source-matched buff of 2 makes it 5.
                partner.shootScatter.TryGetValue(key, out int count);
                partner.shootScatter[key] = value + count;
            }
            else
                GHLog.Error("该Buff只支持添加给Partner");
        }

        public override void OnBuffDelete()
        {
            var partner = m_pTargetData as PartnerData;
            if (partner != null)
            {
                int launcherId = m_pData.m_szBuffParameters[0];
                int value = m_pData.m_szBuffParameters[1];
                WeaponBuffKey key = new WeaponBuffKey(launcherId, sourceUniqueID);
                partner.shootScatter.TryGetValue(key, out int count);
                // Parameters are read again at deletion. A result at or below zero drops the key
                // instead of keeping a zero or negative entry: 3 - 3 = 0 removes it, and 5 - 3
                // leaves 2.
                int nextValue = count - value;
                if (nextValue > 0)
                    partner.shootScatter[key] = nextValue;
                else
                    partner.shootScatter.Remove(key);
            }
            else
                GHLog.Error("该Buff只支持添加给Partner");
        }
    }
}
