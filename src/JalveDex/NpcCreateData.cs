using System;
using UnityEngine;

namespace JalveDex
{
     /// <summary>
     /// Plain serializable record of where, how and by whom an NPC was created.
     /// </summary>
     [Serializable]
    public class NpcCreateData
    {
        /// <summary>
        /// 以被谁创建
        ///  -1 对应配置表 DoFromTypeCfg 的表头
        /// </summary>
        public int m_nFromCfgID;

        /// <summary>
        /// 类型客户端发生，类型表的表头
        /// </summary>
        public NpcCreateType m_eNpcCreateType = NpcCreateType.None;
        /// <summary>
        /// 创造出来的位置
        /// </summary>
        public Vector3 m_pPos;
        /// <summary>
        /// 创制的朝向
        /// </summary>
        public int m_nRot;
        /// <summary>
        /// 关联SVR的转数
        /// </summary>
        public int m_nSvrValue;
    }
}
