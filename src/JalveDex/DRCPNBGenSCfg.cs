/*
 * Defines configuration rows that ParseDataRow loads as a whole into a static dictionary. Each row
 * pairs a centre, radius and rotation, stored as float lists, with two lists of int IDs and two
 * boolean state fields.
 */
namespace JalveDex
{
    using System;
    using System.Collections.Generic;
    using GHGameKit;
    public class DRCPNBGenSCfg : BasicCfg
    {
        
        /// <summary>
        /// 编号
        /// </summary>
        [NonSerialized]
        public static Dictionary<int, DRCPNBGenSCfg> m_szDict = new();
        
        /// <summary>
        /// 编号
        /// </summary>
        public int m_nBId = 0;
        
        public int Index = 1;
        
        /// <summary>
        /// 唯一编号
        /// </summary>
        public int nBGenId = 0;
        
        /// <summary>
        /// 名称
        /// </summary>
        public string sName = "";
        
        /// <summary>
        /// 中心点
        /// </summary>
        public List<float> pCenter = new();
        
        /// <summary>
        /// 刷新半径
        /// </summary>
        public List<float> pRadius = new();
        
        /// <summary>
        /// 偏转
        /// </summary>
        public List<float> pRotate = new();
        
        public int m_nTouchID;
        
        /// <summary>
        /// bActived and bAlreadyGen are public fields on the objects held in the shared dictionary.
        /// A change made through one lookup is therefore seen by every later lookup of the same
        /// row, until ParseDataRow replaces the table.
        /// </summary>
        public bool bActived;
        
        /// <summary>
        /// 刷了一次就不能刷了
        /// </summary>
        public bool bAlreadyGen;
        
        /// <summary>
        /// 开门
        /// </summary>
        public List<int> szUnlockBIds = new();
        
        /// <summary>
        /// 触发角色传送
        /// </summary>
        public List<int> szBringIds = new();
        
        public override int Id
        {
            get
            {
                return m_nBId;
            }
        }
        
        public override bool ParseDataRow(string cfgStr)
        {
            // Overwrites the shared table with LoadMulU's result instead of merging; true comes
            // back unless that call throws.
            m_szDict = JsonU.LoadMulU<int, DRCPNBGenSCfg>(cfgStr);
            return true;
        }
    }
}
