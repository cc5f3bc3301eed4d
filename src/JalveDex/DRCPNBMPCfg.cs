namespace JalveDex
{
    using System;
    using System.Collections.Generic;
    using GHGameKit;
    /// <summary>
    /// Metro platform config. If the JSON omits these fields, the defaults are: no relative
    /// movement, no automatic movement, speed 1, no wait after arrival, and m_nUBGAId 0.
    /// </summary>
    public class DRCPNBMPCfg : BasicCfg
    {
        
        /// <summary>
        /// 编号
        /// </summary>
        [NonSerialized]
        public static Dictionary<int, DRCPNBMPCfg> m_szDict = new();
        
        /// <summary>
        /// 编号
        /// </summary>
        public int m_nBId = 0;
        
        public int Index = 1;
        
        public int m_nTouchID;
        
        /// <summary>
        /// 地铁月台路径
        /// </summary>
        public string sMPPath = "";
        
        /// <summary>
        /// 地铁移动平台路径
        /// </summary>
        public string sMRPath = "";
        
        /// <summary>
        /// 地铁门组件路径
        /// </summary>
        public string sCRPath = "";
        
        /// <summary>
        /// 是否开启相对移动
        /// </summary>
        public bool m_bRMove = false;
        
        /// <summary>
        /// 是否自动移动
        /// </summary>
        public bool m_bAutoMove = false;
        
        /// <summary>
        /// 自动移动速度
        /// </summary>
        public float m_fMSpeed = 1f;
        
        /// <summary>
        /// 抵达后等待时间
        /// </summary>
        public float m_fWPSec = 0;
        
        /// <summary>
        /// 解锁游戏区域
        /// </summary>
        public int m_nUBGAId = 0;
        
        /// <summary>
        /// Partner positions as a list of float vectors. The length of each inner list is not fixed
        /// here.
        /// </summary>
        public List<List<float>> m_szPartnerPos = new();
        
        /// <summary>
        /// 停靠配置
        /// </summary>
        public List<StopInfo> m_szAllStop = new();
        
        /// <summary>
        /// 破围的角色
        /// </summary>
        public List<int> m_szBring = new();
        
        public List<float> m_pCenter = new();
        
        public List<float> m_pSize = new();
        
        public List<float> m_pRotate = new();
        
        public override int Id
        {
            get
            {
                return m_nBId;
            }
        }
        
        public override bool ParseDataRow(string cfgStr)
        {
            // Each call replaces the static table wholesale.
            m_szDict = JsonU.LoadMulU<int, DRCPNBMPCfg>(cfgStr);
            return true;
        }
        
        /// <summary>
        /// One stop on the route. Door exit points are named door name + "_" + number, so
        /// m_szPOutPos must follow that numbering. m_fStaySec has no default and reads as 0 when
        /// omitted.
        /// </summary>
        [Serializable]
        public class StopInfo
        {
            
            /// <summary>
            /// 停蹲位置
            /// </summary>
            public List<float> m_szPos = new();
            
            /// <summary>
            /// 停靠角色
            /// </summary>
            public int m_nACId;
            
            /// <summary>
            /// 日志门资源点位置
            /// </summary>
            public List<float> m_pACPos = new();
            
            /// <summary>
            /// 本节点地铁门名称资源点路径
            /// </summary>
            public List<string> m_szOPDPath = new();
            
            /// <summary>
            /// 门出点；名称为： 地铁门名称+“_”+序号
            /// </summary>
            public List<List<float>> m_szPOutPos = new();
            
            /// <summary>
            /// 游戏区域
            /// </summary>
            public int m_nGAId;
            
            /// <summary>
            /// 钥匙对应B集合
            /// </summary>
            public int m_nBSetId;
            
            /// <summary>
            /// 等待关门时间
            /// </summary>
            public float m_fStaySec;
        }
    }
}
