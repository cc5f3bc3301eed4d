namespace JalveDex
{
    /// <summary>
    /// The character's skills: its skill controller (added on first use) and the skill network
    /// entity on its player/monster object.
    /// </summary>
    public partial class Character
    {
        private SkillController m_pSkillController;
        public SkillControllerNetworkEntity skillControllerNetwork;

        public SkillController m_pSkillCon
        {
            get
            {
                if (m_pSkillController == null)
                {
                    m_pSkillController = gameObject.GetComponent<SkillController>() ?? gameObject.AddComponent<SkillController>();
                    m_pSkillController.Init(this);
                }
                return m_pSkillController;
            }
        }

        public override bool SkillDo(int nSkillId, SActionParam param = null)
        {
            return m_pSkillCon.SkillDo(nSkillId, param);
        }
    }
}
