/*
 * Defines configuration rows for a static table that ParseDataRow rebuilds from JSON. Each row
 * holds lists of target positions and rotations, a check position with a radius, a flag for
 * whether the start point is a world position, and a parent path.
 */
namespace JalveDex
{
    using System;
    using System.Collections.Generic;
    using GHGameKit;
    public class DRCPNBTransCfg : BasicCfg
    {
        
        /// <summary>
        /// 编号
        /// </summary>
        [NonSerialized]
        public static Dictionary<int, DRCPNBTransCfg> m_szDict = new();
        
        /// <summary>
        /// 传送位置
        /// </summary>
        public List<List<float>> TransferPosList = new();
        
        /// <summary>
        /// 传送旋转角度列表
        /// </summary>
        public List<List<float>> TransferRotList = new();
        
        /// <summary>
        /// 判断半径范围相关
        /// </summary>
        public float radius;
        
        /// <summary>
        /// 判断位置
        /// </summary>
        public List<float> CheckPos = new();
        
        /// <summary>
        /// 传送起点是否为世界坐标
        /// </summary>
        public bool IsWorldPos = false;
        
        /// <summary>
        /// 父节点路径
        /// </summary>
        public string sParentPath = "";
        
        public int m_nTouchID;
        
        /// <summary>
        /// 编号
        /// </summary>
        public int m_nBId = 0;
        
        public int Index = 1;
        
        /// <summary>
        /// 游戏区域
        /// </summary>
        public int GameAreaId;
        
        /// <summary>
        /// 锁定的门Id
        /// </summary>
        public int LockDoorId;
        
        /// <summary>
        /// Id returns m_nBId, so two rows with the same m_nBId report the same Id.
        /// </summary>
        public override int Id
        {
            get
            {
                return m_nBId;
            }
        }
        
        public override bool ParseDataRow(string cfgStr)
        {
            // Assigns LoadMulU's result to the static dictionary and drops the previous table; the
            // method returns true unless that call throws.
            m_szDict = JsonU.LoadMulU<int, DRCPNBTransCfg>(cfgStr);
            return true;
        }
    }
}
