/*
 * Adds every attribute entry of the skill to the attacker's attribute additions, recalculates once
 * after all of them, then broadcasts a global attribute change.
 */
using UnityEngine;

namespace GameHotfix.Game
{
    public class AttributeSkillAction : SkillActionBase
    {
        public AttributeSkillAction(SkillData data) : base(data)
        {
        }

        protected override void OnDamageTrigger()
        {
            foreach (var attribute in _skillData.Attribution)
            {
                // With no attacker the additions and the recalculation are skipped, but the event
                // below is still dispatched.
                _attacker?.FighterData.AddAttributeAddition(attribute.Key,  attribute.Value);
            }
            _attacker?.FighterData.OnAttributeChange();
            // Bullets in flight take up a changed bullet speed.
            BattleModel.Instance.DispatchEvent(new BattleEvent(BattleEvent.GLOBAL_ATTRIBUTE_CHANGE));
        }
    }
}
