/*
 * Attribute buff driven by battle round changes rather than time. Start subscribes to the battle
 * model's round-change event, and the handler applies the buff every Interval rounds. Disposal
 * unsubscribes before the base cleanup clears the data.
 */
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    /// <summary>
    /// 按回合触发的属性增益
    /// </summary>
    public class RoundAttributeBuffAction : AttributeBuffAction
    {
        private int _roundCount;

        public RoundAttributeBuffAction(FighterUnit unit) : base(unit)
        {
            // With Interval 3, it fires after every 3 round changes, the first one included.
            _roundCount = 0;
        }

        protected override void AddEffect()
        {
        }

        public override void Start(BuffData data)
        {
            // Only the first Start subscribes, so a restart swaps the data without adding a second
            // listener. base.Start is skipped, so no sound plays and the interval timer never
            // fires.
            if (_buffData == null)
                DataModelBase<BattleModel>.Instance.AddEventListener("battleRoundChange", OnBuffRoundChange);
            _buffData = data;
        }

        private void OnBuffRoundChange(BaseEvent evt)
        {
            _roundCount++;
            // An Interval of 1 or less fires on every round change.
            if (_roundCount >= _buffData.Interval)
            {
                _roundCount = 0;
                OnBuffTrigger();
            }
        }

        protected override void OnDispose()
        {
            DataModelBase<BattleModel>.Instance.RemoveEventListener("battleRoundChange", OnBuffRoundChange);
            base.OnDispose();
        }
    }
}
