namespace JalveDex
{
    using System;
    using System.Collections.Generic;
    using GHGameKit;
    /// <summary>
    /// Lift config. szInPos and each storey's szOutPos are lists of float vectors. The first entry
    /// maps to the name low_0, the next to low_1, so list order must match the scene naming.
    /// </summary>
    public class DRCPNBLiftCfg : BasicCfg
    {
        
        /// <summary>
        /// 编号
        /// </summary>
        [NonSerialized]
        public static Dictionary<int, DRCPNBLiftCfg> m_szDict = new();
        
        /// <summary>
        /// 编号
        /// </summary>
        public int m_nBId = 0;
        
        public int Index = 1;
        
        /// <summary>
        /// 电梯磁力组件路径
        /// </summary>
        public string sLRPath = "";
        
        /// <summary>
        /// 电梯移动平台路径
        /// </summary>
        public string sMRPath = "";
        
        /// <summary>
        /// 电梯碰撞
        /// </summary>
        public string sCRPath = "";
        
        /// <summary>
        /// 待机动画名称
        /// </summary>
        public string sDCPath = "";
        
        /// <summary>
        /// 入电梯资源点。入口资源点第1号对应low_0这个名称，以此类推。
        /// </summary>
        public List<List<float>> szInPos = new();
        
        /// <summary>
        /// 默认的楼层
        /// </summary>
        public int nDefaultStorey = 1;
        
        /// <summary>
        /// 楼层信息
        /// </summary>
        public List<LiftStoreyInfo> szStoreyInfo = new();
        
        /// <summary>
        /// 电梯内部
        /// </summary>
        public int m_nStTouchID;
        
        /// <summary>
        /// 电梯角色到达点
        /// </summary>
        public int nUpACId;
        
        /// <summary>
        /// 电梯角色出来点
        /// </summary>
        public int nDownACId;
        
        /// <summary>
        /// 通关针对的游戏区域ID
        /// </summary>
        public int nGameAreaId;
        
        /// <summary>
        /// 最大拉拽半径
        /// </summary>
        public float fPullRadius;
        
        /// <summary>
        /// 移动速度
        /// </summary>
        public float fMoveSpeed;
        
        /// <summary>
        /// 等待时间
        /// </summary>
        public float fWaitPMilSec;
        
        /// <summary>
        /// 电梯角色复位点io
        /// </summary>
        public List<float> pACPos = new();
        
        /// <summary>
        /// The key is m_nBId. Index is a separate field that defaults to 1.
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
            // Replaces the whole static table, so parsing a second string drops the rows from the
            // first.
            m_szDict = JsonU.LoadMulU<int, DRCPNBLiftCfg>(cfgStr);
            return true;
        }
        
        /// <summary>
        /// One storey per entry. CallACPos and sCACPos have no initializer, so they stay null when
        /// the JSON omits them. Every other list here defaults to empty instead.
        /// </summary>
        [Serializable]
        public class LiftStoreyInfo
        {
            
            /// <summary>
            /// 电梯高度
            /// </summary>
            public float fHeigh;
            
            /// <summary>
            /// 电梯待机角色资源点
            /// </summary>
            public string sCACPos;
            
            /// <summary>
            /// 呼叫隔断消除资源点
            /// </summary>
            public List<float> CallACPos;
            
            /// <summary>
            /// 呼叫动态资源点
            /// </summary>
            public int m_nCallTouchID;
            
            /// <summary>
            /// 出电梯资源点。出口资源点第1号对应low_0这个名称，以此类推。
            /// </summary>
            public List<List<float>> szOutPos = new();
        }
    }
}
