namespace JalveDex
{
    /// <summary>
    /// A monster a skill action calls: which skill and action called it and whether it shares its
    /// owner's AI target.
    /// </summary>
    public class SkillMonsterData : MonsterCreateData_Base
    {
        public int m_nSkillId;
        public int m_nSkillActionId;
        public bool m_bShareAITarget;

        public SkillMonsterData(int nSkillId = 0, int nSkillActionId = 0, bool bShareAITarget = false)
        {
            InitData(MonsterFrom.Call);
            m_nSkillId = nSkillId;
            m_nSkillActionId = nSkillActionId;
            m_bShareAITarget = bShareAITarget;
        }
    }
}
