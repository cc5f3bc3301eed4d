/*
 * Looping skill that, for attribute key 103, restores the hero's current HP by the entry's value
 * as a rate on each trigger. OnStart triggers once straight away, in addition to the triggers that
 * follow. With no hero or no fighter data, nothing happens.
 */
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class IntervalAddAttributeSkillAction : SkillActionBase
    {
        public IntervalAddAttributeSkillAction(SkillData data) : base(data)
        {
            _isLoop = true;
        }

        protected override void OnStart()
        {
            base.OnStart();
            OnDamageTrigger();
        }

        protected override void OnDamageTrigger()
        {
            var hero = Singleton<BattleManager>.Instance.Hero;
            if(hero?.FighterData == null) return;
            foreach (var attribution in _skillData.Attribution)
            {
                switch (attribution.Key)
                {
                    case 103: //捡金币回血
                        (hero.FighterData as HeroData).AddCurrentHpByRate(attribution.Value);
                        break;
                }
            }
        }
    }
}
