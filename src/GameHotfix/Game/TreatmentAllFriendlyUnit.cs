/*
 * Heals every friendly unit except the fighter itself each time the buff fires. ValueType 0 heals
 * by rate, and any other ValueType adds Value as a flat amount. No effect is attached, and a null
 * friend list heals no one.
 */
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    /// <summary>
    /// 治疗所有友方单位
    /// </summary>
    public class TreatmentAllFriendlyUnit : BuffActionBase
    {
        public TreatmentAllFriendlyUnit(FighterUnit unit) : base(unit)
        {
        }

        protected override void OnBuffTrigger()
        {
            var friends = Singleton<BattleManager>.Instance.FindFriendlyUnitExceptSelf(_fighter);
            if (friends == null) return;
            foreach (var friend in friends)
            {
                if (_buffData.ValueType == 0)
                    friend.FighterData.AddCurrentHpByRate(_buffData.Value);
                else
                    friend.FighterData.AddCurrentHp(_buffData.Value);
            }
        }
    }
}
