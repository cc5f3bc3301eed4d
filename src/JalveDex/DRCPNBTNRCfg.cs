/*
 * Defines configuration rows for a static table that ParseDataRow rebuilds from JSON. Each row's
 * Id is m_nBId, and it holds a centre, radius, rotation and a list of target positions as float
 * lists, plus a list of locked door IDs.
 */
namespace JalveDex
{
    using System;
    using System.Collections.Generic;
    using GHGameKit;
    public class DRCPNBTNRCfg : BasicCfg
    {
        
        /// <summary>
        /// 编号
        /// </summary>
        [NonSerialized]
        public static Dictionary<int, DRCPNBTNRCfg> m_szDict = new();
        
        /// <summary>
        /// 编号
        /// </summary>
        public int m_nBId = 0;
        
        public int Index = 1;
        
        /// <summary>
        /// 通关针对的游戏区域ID
        /// </summary>
        public int nGameAreaId = 1;
        
        public int m_nTouchID = 0;
        
        /// <summary>
        /// Declared as an int and set to 1 on a new instance, as is nGameAreaId, while m_nTouchID
        /// starts at 0.
        /// </summary>
        public int fWaitPMilSec = 1;
        
        /// <summary>
        /// 锁住的门
        /// </summary>
        public List<int> szLockDoor = new();
        
        /// <summary>
        /// 电梯中心位置
        /// </summary>
        public List<float> pCenter = new();
        
        /// <summary>
        /// 电梯半径
        /// </summary>
        public List<float> pRadius = new();
        
        /// <summary>
        /// 电梯偏转
        /// </summary>
        public List<float> pRotate = new();
        
        /// <summary>
        /// 角色抵达点
        /// </summary>
        public List<List<float>> szTagPos = new();
        
        public override int Id
        {
            get
            {
                return m_nBId;
            }
        }
        
        public override bool ParseDataRow(string cfgStr)
        {
            // Replaces the shared dictionary instead of merging into it; true is returned unless
            // LoadMulU throws.
            m_szDict = JsonU.LoadMulU<int, DRCPNBTNRCfg>(cfgStr);
            return true;
        }
    }
}
