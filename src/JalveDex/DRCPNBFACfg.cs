/*
 * Defines configuration rows whose static table ParseDataRow rebuilds from JSON, each row carrying
 * a nested hierarchy of area data. A row holds InsideAInfo entries, each InsideAInfo holds
 * PosSetInfo sets, and each set holds PosInfo entries with a float-list position. Centres, sizes,
 * rotations and positions are all float lists rather than vectors, and nothing here checks their
 * length.
 */
namespace JalveDex
{
    using System;
    using System.Collections.Generic;
    using GHGameKit;
    /// <summary>
    /// Id returns m_nBId, not m_nFAIndex or Index.
    /// </summary>
    public class DRCPNBFACfg : BasicCfg
    {
        
        /// <summary>
        /// 编号
        /// </summary>
        [NonSerialized]
        public static Dictionary<int, DRCPNBFACfg> m_szDict = new();
        
        /// <summary>
        /// 第几个地址
        /// </summary>
        public int m_nFAIndex;
        
        /// <summary>
        /// 编号
        /// </summary>
        public int m_nBId = 0;
        
        public int Index = 1;
        
        /// <summary>
        /// These lists start empty, so indexing a component without checking Count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public List<float> m_pCenter = new();
        
        public List<float> m_pSize = new();
        
        /// <summary>
        /// 地理信息
        /// </summary>
        public List<InsideAInfo> m_szIAList = new();
        
        /// <summary>
        /// 所有地址Key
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
            // Uses LoadMulU, not the LoadU used by DRCPNAbnormalState, and replaces any earlier
            // shared table with the result; true is returned unless the call throws.
            m_szDict = JsonU.LoadMulU<int, DRCPNBFACfg>(cfgStr);
            return true;
        }
        
        /// <summary>
        /// Innermost level of the hierarchy: one entry of a PosSetInfo list, holding two int
        /// settings and a float-list position.
        /// </summary>
        [Serializable]
        public class PosInfo
        {
            
            /// <summary>
            /// 开启偏转调整
            /// </summary>
            public int m_nYRotate;
            
            /// <summary>
            /// 开启巡逻调整
            /// </summary>
            public int m_nPatrol;
            
            /// <summary>
            /// 生成位置
            /// </summary>
            public List<float> m_szPos = new();
        }
        
        /// <summary>
        /// Middle level: one numbered set in InsideAInfo.m_szAPList that groups PosInfo entries.
        /// </summary>
        [Serializable]
        public class PosSetInfo
        {
            
            /// <summary>
            /// 第几套
            /// </summary>
            public int m_nAPIndex;
            
            /// <summary>
            /// 生成位置
            /// </summary>
            public List<PosInfo> m_szPosList = new();
        }
        
        /// <summary>
        /// One entry of the row's m_szIAList. It has its own centre, size and rotation lists,
        /// separate from the row-level m_pCenter and m_pSize.
        /// </summary>
        [Serializable]
        public class InsideAInfo
        {
            
            /// <summary>
            /// 室内编号
            /// </summary>
            public int m_nInsideIdx;
            
            /// <summary>
            /// 游戏区域
            /// </summary>
            public int m_nGAreaID;
            
            /// <summary>
            /// 传送和锁资源点
            /// </summary>
            public int m_nTouchID;
            
            public List<int> m_szPreCAIds = new();
            
            /// <summary>
            /// 中心
            /// </summary>
            public List<float> m_pAreaCenter = new();
            
            /// <summary>
            /// 范围
            /// </summary>
            public List<float> m_pAreaSize = new();
            
            /// <summary>
            /// 旋转
            /// </summary>
            public List<float> pRotate = new();
            
            /// <summary>
            /// 生成数组
            /// </summary>
            public List<PosSetInfo> m_szAPList = new();
            
            /// <summary>
            /// 最大丧尸数
            /// </summary>
            public int m_nMaxCards;
            
            /// <summary>
            /// 最小丧尸数
            /// </summary>
            public int m_nMinCards;
        }
    }
}
