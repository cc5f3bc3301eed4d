/*
 * Registers a hit skill on a partner through AddHitSkill, passing parameter 0 as the skill id,
 * parameter 1 as the max count, and the buff's source unique id. On deletion the same three values
 * are passed to RemoveHitSkill. Targets that are not PartnerData only get an error log.
 */
using GHGameKit;
namespace JalveDex.Buff
{
    public class AddWeaponHitSkillBuff : BuffInfo
    {
        public override void OnBuffEffect()
        {
            var partner = m_pTargetData as PartnerData;
            if (partner != null)
            {
                int skillId = m_pData.m_szBuffParameters[0];
                int maxCount = m_pData.m_szBuffParameters[1];
                partner.AddHitSkill(skillId, maxCount, sourceUniqueID);
            }
            else
                GHLog.Error("该Buff只支持添加给Partner");
        }

        public override void OnBuffDelete()
        {
            var partner = m_pTargetData as PartnerData;
            if (partner != null)
            {
                int skillId = m_pData.m_szBuffParameters[0];
                int maxCount = m_pData.m_szBuffParameters[1];
                partner.RemoveHitSkill(skillId, maxCount, sourceUniqueID);
            }
            else
                GHLog.Error("该Buff只支持添加给Partner");
        }
    }
}
