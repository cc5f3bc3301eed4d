using System.Collections.Generic;

namespace JalveDex
{
    public partial class TargetableObjectData
    {
        /// <summary>
        /// The unit's skills by key (filled by its skill controller).
        /// </summary>
        public Dictionary<SkillKey, SkillBase> skillEffectDict = new Dictionary<SkillKey, SkillBase>();

        public CPSkillInfo GetOneSkillData(SkillKey key)
        {
            return skillEffectDict.TryGetValue(key, out var skill) ? skill.m_pSkillData : null;
        }
    }
}
