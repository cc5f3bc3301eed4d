using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 爆炸
    /// </summary>
    [Serializable]
    public class DRCPNBomb : BasicCfg
    {
        public int m_nBobmID = 0;
        public int m_nEntityId = 0;
        public int m_nWait = 0;
        public int m_nDamageScope = 0;
        public int m_nImmuno = 0;

        public static Dictionary<int, DRCPNBomb> m_szDict = new Dictionary<int, DRCPNBomb>();

        public override int Id => m_nBobmID;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNBomb>(json);
            return true;
        }

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNBomb GetCfgData(int id)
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

        public static DRCPNBomb GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }
    }
}
