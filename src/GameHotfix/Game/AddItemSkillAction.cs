/*
 * On each damage trigger, walks the skill's attributes and, for the gold item key, passes that
 * amount (cast to int) and the skill's target position to AddSkillGold; every other key is
 * ignored.
 */
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class AddItemSkillAction : SkillActionBase
    {
        public AddItemSkillAction(SkillData data) : base(data)
        {
        }

        protected override void OnDamageTrigger()
        {
            foreach (var attribution in _skillData.Attribution)
            {
                switch (attribution.Key)
                {
                    case ItemID.Gold:
                        DataModelBase<BattleModel>.Instance.AddSkillGold((int)attribution.Value, _targetPos);
                        break;
                }
            }
        }
    }
}
