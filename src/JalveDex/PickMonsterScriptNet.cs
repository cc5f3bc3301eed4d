/*
 * FightEntity subclass whose static InitBaseLife adds a list of uint values into a life's hatred
 * table.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// 需要进程同步但不想实际Entity化的物体用这个
    /// </summary>
    public class PickMonsterScriptNet : FightEntity
    {
        #region static method

        /// <summary>
        /// 初始化方法
        /// </summary>
        /// <param name="life"></param>
        /// <param name="monster"></param>
        public static bool InitBaseLife(ILife life, List<uint> monster)
        {
            ITarget itg = life as ITarget;

            for (int i = 0; i < monster.Count; i++)
            {
                // Each value is cast to int and added to the None slot, so ids 3 and 5 add 8; life
                // must implement ITarget.
                itg.HaterComponent.HouCha_Hate[(int)HatredType.None] += (int)monster[i];
            }

            return true;
        }
        #endregion
    }
}
