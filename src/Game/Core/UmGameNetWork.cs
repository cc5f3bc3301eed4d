/*
 * Part of the network module that registers interest-event handlers, which are callbacks taking
 * three ints, by assigning them into a map keyed by name.
 */
using JalveDex;
using GHGame;
using Mirror;
using DG.Tweening;
using OneOf;
using UnityEngine;

namespace Game.Core
{
    public delegate void UMInterestEvent(int nParam1, int nParam2, int nParam3);

    /// <summary>
    /// 游戏网络模块
    /// </summary>
    public partial class UMGameNetWork : IUMGameNetWork
    {
        #region public function

        public void AddInterestEvent(string strName, UMInterestEvent evtFun)
        {
            m_mapInterestEvent[strName] = evtFun;
        }
        
        
        #endregion
    }
}
