/*
 * Applies a positive attribute buff on each trigger. Some attribute keys go into the fighter's
 * attribute additions. Key 103 restores HP instead. On disposal, the buff's key is reset through a
 * 0 addition.
 */
namespace GameHotfix.Game
{
    /// <summary>
    /// 属性增益
    /// </summary>
    public class AttributeBuffAction : BuffActionBase
    {
        public AttributeBuffAction(FighterUnit unit) : base(unit)
        {
        }

        protected override void OnBuffTrigger()
        {
            AddEffect();
            switch (_buffData.AttributeKey)
            {
                case 15:
                case 16:
                case AttributeType.AttackInterval:
                case 31:
                case 32:
                case 35:
                case 36:
                    _fighter.FighterData.AddAttributeAddition(_buffData.AttributeKey, _buffData.Value);
                    _fighter.FighterData.OnAttributeChange();
                    break;
                case 103:
                    // ValueType 0 heals by rate and any other ValueType adds Value as a flat
                    // amount. HP is not an attribute addition, so no OnAttributeChange follows.
                    if (_buffData.ValueType == 0)
                        _fighter.FighterData.AddCurrentHpByRate(_buffData.Value);
                    else
                        _fighter.FighterData.AddCurrentHp(_buffData.Value);
                    break;
            }
        }

        protected override void RemoveBuffEffect()
        {
            // Reached from the base OnDispose while _fighter is still set. It passes 0 for
            // whatever key the buff carried, 103 included.
            _fighter.FighterData.AddAttributeAddition(_buffData.AttributeKey, 0);
            _fighter.FighterData.OnAttributeChange();
        }
    }
}
