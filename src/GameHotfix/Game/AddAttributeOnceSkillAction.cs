/*
 * Applies a skill's attribute entries on each damage trigger, switching on each entry's key. Key
 * 104 only writes a log line. Key 103 restores the hero's current HP by the entry's value as a
 * rate, through HeroData.
 */
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class AddAttributeOnceSkillAction : SkillActionBase
    {
        public AddAttributeOnceSkillAction(SkillData data) : base(data)
        {
        }

        protected override void OnDamageTrigger()
        {
            foreach (var attribution in _skillData.Attribution)
            {
                switch (attribution.Key)
                {
                    case 104: //物品掉落概率
                        GameInit.Framework.Logger.LogMagenta("增加物品掉落概率");
                        break;
                    case 103: //捡金币回血
                        var hero = Singleton<BattleManager>.Instance.Hero;
                        // With no hero or no fighter data the method returns, so any entries after
                        // this one are skipped as well.
                        if(hero?.FighterData == null) return;
                        (hero.FighterData as HeroData).AddCurrentHpByRate(attribution.Value);
                        break;
                }
            }
        }
    }
}
