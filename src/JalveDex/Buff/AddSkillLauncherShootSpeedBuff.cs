/*
 * Adds a configured amount to a partner's shootSpeed entry for one launcher id and source unique
 * id, and subtracts it again on deletion. Parameter 0 is the launcher id and parameter 1 the
 * amount. Targets that are not PartnerData get an error log and no change.
 */
using GHGameKit;
namespace JalveDex.Buff
{
    public class AddSkillLauncherShootSpeedBuff : BuffInfo
    {
        public override void OnBuffEffect()
        {
            var partner = m_pTargetData as PartnerData;
            if (partner != null)
            {
                int launcherId = m_pData.m_szBuffParameters[0];
                int value = m_pData.m_szBuffParameters[1];
                WeaponBuffKey key = new WeaponBuffKey(launcherId, sourceUniqueID);
                // A missing key reads as 0, so the first buff stores its amount unchanged, for
                // example 0 + 20 = 20.
                partner.shootSpeed.TryGetValue(key, out int speed);
                partner.shootSpeed[key] = value + speed;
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
                partner.shootSpeed.TryGetValue(key, out int speed);
                // Removal re-reads the amount from the parameters. A result at or below zero drops
                // the key: 20 - 20 = 0 removes the entry, and 30 - 20 leaves 10.
                int nextValue = speed - value;
                if (nextValue > 0)
                    partner.shootSpeed[key] = nextValue;
                else
                    partner.shootSpeed.Remove(key);
            }
            else
                GHLog.Error("该Buff只支持添加给Partner");
        }
    }
}
