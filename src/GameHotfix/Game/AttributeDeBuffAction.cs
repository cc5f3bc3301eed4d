/*
 * Applies a debuff on each trigger. The AttackInterval key and key 22 get a negated addition, and
 * key 103 deals damage scaled by the buff's creator. Disposal resets only the two attribute keys
 * to 0; damage is not undone.
 */
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    /// <summary>
    /// 属性减益
    /// </summary>
    public class AttributeDeBuffAction : BuffActionBase
    {
        public AttributeDeBuffAction(FighterUnit unit) : base(unit)
        {
        }

        protected override void OnBuffTrigger()
        {
            AddEffect();
            switch (_buffData.AttributeKey)
            {
                case AttributeType.AttackInterval:
                case 22:
                    // Value is negated before it is stored. If the monster skill node then reads
                    // back -20, a 2-second SkillTime becomes 2 * (100 + 20) / 100 = 2.4 seconds
                    // between attacks.
                    _fighter.FighterData.AddAttributeAddition(_buffData.AttributeKey, -_buffData.Value);
                    _fighter.FighterData.OnAttributeChange();
                    break;
                case 103:
                    // If the creator can no longer be found by UID, the trigger deals nothing.
                    // With ValueType 0, damage is Value percent of the creator's attack,
                    // truncated: attack 205 and Value 10 give 20.
                    var creator = Singleton<BattleManager>.Instance.GetFighterByUID(_buffData.BuffCreateUID);
                    if (creator == null) return;
                    var report = DamageReport.GetDamageReport(
                        _buffData.ValueType == 0
                            ? (int)(creator.FighterData.GetAttack() * _buffData.Value / 100f)
                            : _buffData.Value, false);
                    _fighter.DoDamage(report);
                    break;
            }
        }

        protected override void RemoveBuffEffect()
        {
            switch (_buffData.AttributeKey)
            {
                case AttributeType.AttackInterval:
                case 22:
                    _fighter.FighterData.AddAttributeAddition(_buffData.AttributeKey, 0);
                    _fighter.FighterData.OnAttributeChange();
                    break;
            }
        }
    }
}
