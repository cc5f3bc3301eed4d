/*
 * On each damage trigger, calls BattleModel.AddSkillRogue with the skill's target position; the
 * OnStart override only defers to the base class.
 */
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class AddRogueSkillAction : SkillActionBase
    {
        public AddRogueSkillAction(SkillData data) : base(data)
        {
        }


        protected override void OnStart()
        {
            base.OnStart();
        }

        protected override void OnDamageTrigger()
        {
            DataModelBase<BattleModel>.Instance.AddSkillRogue(_targetPos);
        }
        
    }
}
