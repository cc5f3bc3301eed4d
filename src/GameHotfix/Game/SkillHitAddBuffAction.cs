/*
 * While registered, listens for skill hits on monsters and applies this skill's buffs, from its
 * caster, to the hit unit. A hit counts only if its unit ID is non-zero and the hitting skill is
 * of the Weapon rogue type. That holds for any such skill, not only this one. With no buffs,
 * nothing is added.
 */
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class SkillHitAddBuffAction : SkillActionBase
    {
        public SkillHitAddBuffAction(SkillData data) : base(data)
        {
        }

        protected override void AddEvent()
        {
            base.AddEvent();
            DataModelBase<BattleModel>.Instance.AddEventListener("skillDamageHitMonster", OnMonsterDamage);
        }
        
        protected override void RemoveEvent()
        {
            base.RemoveEvent();
            DataModelBase<BattleModel>.Instance.RemoveEventListener("skillDamageHitMonster", OnMonsterDamage);
        }

        private void OnMonsterDamage(BaseEvent evt)
        {
            var evtData = (BattleEvent) evt;
            if(!(evtData.UnitId != 0 && evtData.Skill.SkillRogueType == RogueType.Weapon)) return;
            if(_skillData.Buffs == null) return;
                DataModelBase<BattleModel>.Instance.AddBuff(_skillData.Buffs, _attackId, evtData.UnitId);
        }
        
        
    }
}
