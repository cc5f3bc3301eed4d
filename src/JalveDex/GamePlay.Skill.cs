/*
 * Adds skill helpers to GamePlay: the target manager and ray cast are built on first read, the two
 * tag objects when the GamePlay is made.
 */
namespace JalveDex
{
    public partial class GamePlay
    {
        private SkillTargetMgr m_pSkillTargetMgr;
        private TSRayCast m_pTSRayCast;
        public SkillTagFrom m_skillTagFrom = new SkillTagFrom();
        public SkillTagCenter m_skillTagCenter = new SkillTagCenter();

        public SkillTargetMgr m_skillTargetMgr => m_pSkillTargetMgr ??= new SkillTargetMgr(this);

        public TSRayCast m_tsRayCast => m_pTSRayCast ??= new TSRayCast();
    }
}
