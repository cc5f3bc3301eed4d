/*
 * On a damage trigger, runs the base trigger, then applies the skill's buffs with the caster's ID
 * as both source and target, so they land on the caster.
 */
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class SkillAddBuffOnlyAction : SkillActionBase
    {
        public SkillAddBuffOnlyAction(SkillData data) : base(data)
        {
        }

        protected override void OnDamageTrigger()
        {
            base.OnDamageTrigger();
            DataModelBase<BattleModel>.Instance.AddBuff(_skillData.Buffs, _attackId, _attackId);
        }
    }
}
