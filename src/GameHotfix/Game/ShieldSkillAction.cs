/*
 * Makes the caster invincible and shows a shield effect when damage time arrives, then undoes both
 * when the action ends or is disposed.
 */
using UnityEngine;

namespace GameHotfix.Game
{
    public class ShieldSkillAction : SkillActionBase
    {
        public ShieldSkillAction(SkillData data) : base(data) {}

        protected override void OnDamageTrigger()
        {
            if (_attacker == null) return;
            _attacker.FighterData?.SetInvincible(true);
            _attacker.AddEffect(_skillData.SkillEffect, new Vector3(0, -0.4f, -2), 0.4f, 0.6f);
        }

        protected override void OnSkillAction()
        {
            // OnSkillAction can run both from SkillActionEnd and from OnDispose, so this removal
            // has to tolerate being repeated.
            if (_attacker!=null)
            {
                _attacker.RemoveEffect(_skillData.SkillEffect);
                _attacker.FighterData?.SetInvincible(false);
            }

            base.OnSkillAction();
        }
    }
}
