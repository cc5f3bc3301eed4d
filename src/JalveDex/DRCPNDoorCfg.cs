namespace JalveDex
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using GHGameKit;
    /// <summary>
    /// Door or barrier config. It has three ID-like fields (nDoorId, m_nBId and Index), and only
    /// m_nBId is returned as Id.
    /// </summary>
    public class DRCPNDoorCfg : BasicCfg
    {
        
        /// <summary>
        /// 编号
        /// </summary>
        [NonSerialized]
        public static Dictionary<int, DRCPNDoorCfg> m_szDict = new();
        
        /// <summary>
        /// 障碍或门ID
        /// </summary>
        public int nDoorId;
        
        /// <summary>
        /// 门编号
        /// </summary>
        public int m_nBId = 0;
        
        public int Index = 1;
        
        /// <summary>
        /// 动门组件路径
        /// </summary>
        public string sDRPath = "";
        
        /// <summary>
        /// 动门模型碰撞体路径
        /// </summary>
        public string sMRPath = "";
        
        /// <summary>
        /// 动门角色碰撞体路径
        /// </summary>
        public string sCRPath = "";
        
        /// <summary>
        /// 门传送父节点路径
        /// </summary>
        public string sTAPath = "";
        
        /// <summary>
        /// These fields use Vector3 directly instead of float lists. Size defaults to (1,1,1),
        /// while m_pCenter defaults to (0,0,0).
        /// </summary>
        public Vector3 m_pSize = Vector3.one;
        
        public Vector3 m_pCenter;
        
        /// <summary>
        /// 开门位移量
        /// </summary>
        public float fMoveDis;
        
        /// <summary>
        /// 停留时间
        /// </summary>
        public float fKeepTime;
        
        /// <summary>
        /// 移动速度
        /// </summary>
        public float fMoveSpeed;
        
        /// <summary>
        /// 碰撞体数值加载
        /// </summary>
        public bool bAdded;
        
        /// <summary>
        /// 默认关闭
        /// </summary>
        public bool bDefaultClosed;
        
        /// <summary>
        /// 游戏区域
        /// </summary>
        public int nGameACId;
        
        /// <summary>
        /// Separate from nGameACId above. Both are plain ints, and this class does not relate them.
        /// </summary>
        public int nGameAreaId;
        
        /// <summary>
        /// 资源点
        /// </summary>
        public int nTouchID;
        
        /// <summary>
        /// 开启类型
        /// </summary>
        public int nTouchType;
        
        /// <summary>
        /// An int rather than an enum, so any integer in the JSON is accepted.
        /// </summary>
        public int eOpenType;
        
        public int nOpenSoundID;
        
        /// <summary>
        /// 标识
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
            // Replaces the whole static table.
            m_szDict = JsonU.LoadMulU<int, DRCPNDoorCfg>(cfgStr);
            return true;
        }
    }
}
