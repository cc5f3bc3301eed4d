namespace JalveDex
{
    /// <summary>A partner's skill groups: which skill is its big, small or passive one.</summary>
    public class PartnerSkillCtrl
    {
        private readonly Partner m_pPartner;

        public PartnerSkillCtrl(Partner partner)
        {
            m_pPartner = partner;
        }

        /// <summary>The skill of the group, -1 when the partner has none.</summary>
        public int GetSkillIdByType(SkillGroupChildType eType)
        {
            SkillFromType fromType = eType switch
            {
                SkillGroupChildType.Big => SkillFromType.SkillGroupBig,
                SkillGroupChildType.Small => SkillFromType.SkillGroupSmall,
                _ => SkillFromType.none,
            };
            if (fromType == SkillFromType.none) return -1;
            return m_pPartner.m_pSkillCon?.GetSkillInfo(fromType)?.m_nSkillId ?? -1;
        }
    }
}
