/*
 * Passes with chance 26/100: Random.Range(0, 100) yields 0–99, and 0–25 pass the test.
 */
using UnityEngine;

namespace Assets.JalveDex.Scripts.Game.FightEvent.FightEventCondition
{
 /// <summary>
 /// 随机
 /// </summary>
 public class FECRandom : IFightEventCondition
 {
  public FECType FecType => FECType.Random;
  public bool CanCondition()
  {
   return Random.Range(0, 100) <= 25;
  }
 }
}
