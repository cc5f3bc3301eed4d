/*
 * On each damage trigger, for attribute key 103, calls AddSkillHpPick with the skill's target
 * position and that entry's value; all other keys are ignored.
 */
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class HpPickSkillAction : SkillActionBase
    {
        public HpPickSkillAction(SkillData data) : base(data)
        {
        }

        protected override void OnDamageTrigger()
        {
            foreach (var attribution in _skillData.Attribution)
            {
                switch (attribution.Key)
                {
                    case 103:
                        DataModelBase<BattleModel>.Instance.AddSkillHpPick(_targetPos, attribution.Value);
                        
                        break;
                }
            }
        }
    }
}
