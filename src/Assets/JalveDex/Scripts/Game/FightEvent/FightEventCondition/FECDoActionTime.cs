/*
 * Condition of kind DoActionTime whose CanCondition always returns true, so it never blocks.
 */
namespace Assets.JalveDex.Scripts.Game.FightEvent.FightEventCondition
{
 /// <summary>
 /// 行动时间
 /// </summary>
 public class FECDoActionTime : IFightEventCondition
 {
  public FECType FecType => FECType.DoActionTime;
  public bool CanCondition()
  {
   return true;
  }
 }
}
