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

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNButtonBehaviour GetCfgData(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            if (m_szDict.TryGetValue(1000, out data))
            {
                return data;
            }
            return null;
        }

        public static DRCPNButtonBehaviour GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }
    }
}
