/*
 * Loads the attribute limit table, keyed by attribute id, with a default value and a display type
 * for each attribute. Each load replaces the whole static dictionary.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 属性上下限
    /// </summary>
    [Serializable]
    public class DRCPNAttrLimit : BasicCfg
    {
        public int m_nAttrID = 0;
        /// <summary>
        /// The default value is a long, so defaults beyond the int range still fit.
        /// </summary>
        public long m_nDefValue = 0;
        public int m_nAttrType = 0;	// 1 shows the value as it is

        public static Dictionary<int, DRCPNAttrLimit> m_szDict = new Dictionary<int, DRCPNAttrLimit>();

        public override int Id => m_nAttrID;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNAttrLimit>(json);
            return true;
        }
    }
}
