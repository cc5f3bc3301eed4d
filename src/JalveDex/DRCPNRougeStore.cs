using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 局内商店: one goods of a run store: an item, or a word of a store level, for a price in run money.
    /// </summary>
    [Serializable]
    public class DRCPNRougeStore : BasicCfg
    {
        public int m_nId = 0;
        public int m_nStoreId = 0;
        public int m_nItemId = 0;           // item sold (0 when it sells a word)
        public int m_nWordLevel = 0;        // store level of the word sold (0: no word)
        public int m_nPrice = 0;
        public int m_nPriceType = 0;        // money kind paid
        public int m_nMaxBuyCount = 0;      // 0: no limit

        public static Dictionary<int, DRCPNRougeStore> m_szDict = new Dictionary<int, DRCPNRougeStore>();

        public override int Id => m_nId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNRougeStore>(json);
            return true;
        }
    }
}
