/*
 * Summons SummonCount heroes when damage time arrives and removes the summoned fighters when the
 * action ends.
 */
namespace GameHotfix.Game
{
    public class SummonSkillAction : SkillActionBase
    {
        public SummonSkillAction(SkillData data) : base(data) {}

        protected override void OnDamageTrigger()
        {
            // The cast to int drops any fraction, so 2.7 summons 2.
            BattleManager.Instance.SummonHero((int)_skillData.SummonCount);
        }

        protected override void OnSkillAction()
        {
            BattleManager.Instance.RemoveSummonFighter();
            base.OnSkillAction();
        }
    }
}
