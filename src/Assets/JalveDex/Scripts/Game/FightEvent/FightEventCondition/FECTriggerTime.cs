/*
 * Condition of kind TriggerTime whose CanCondition returns true on every call, so it never blocks.
 */
namespace Assets.JalveDex.Scripts.Game.FightEvent.FightEventCondition
{
    /// <summary>
    /// 触发次数条件
    /// </summary>
    public class FECTriggerTime : IFightEventCondition
    {
        public FECType FecType => FECType.TriggerTime;
        public bool CanCondition()
        {
            return true;
        }
    }
}
