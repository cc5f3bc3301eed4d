/*
 * Monster AI built on IAI; its Init only returns what the base Init returns.
 */
using UnityEngine;
using JalveDex;
using GHGame;

namespace JalveDex
{
    /// <summary>
    /// 怪物AI
    /// </summary>
    public class CommonMonsterAI : IAI
    {
        #region AI的过程函数
        public override bool Init()
        {
            return base.Init();
        }
        #endregion
    }
}
