/*
 * Loads the button behaviour table, mapping m_nId to a button type in a public static dictionary.
 * Each ParseDataRow call replaces that dictionary, and there is no lookup method or fallback row.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 按钮行为
    /// </summary>
    [Serializable]
    public class DRCPNButtonBehaviour : BasicCfg
    {
        public int m_nId = 0;
        public int m_nButtonType = 0;

        public static Dictionary<int, DRCPNButtonBehaviour> m_szDict = new Dictionary<int, DRCPNButtonBehaviour>();

        public override int Id => m_nId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNButtonBehaviour>(json);
            return true;
        }
    }
}
