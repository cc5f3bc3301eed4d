using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using JalveDex;

namespace RougeSkill
{
    /// <summary>
    /// The run's store of one player: opening a store fills its goods from the RougeStore table (word
    /// goods draw a word of their level), buying pays run money (or a free buy) and hands over the item
    /// or the word. Buy counts are kept for the whole run.
    /// </summary>
    public class StoreMgr
    {
        readonly Partner m_pPartner;
        SyncStoreData m_pStoreData;
        Action<int> m_pOnBuy;

        /// <summary>Goods id to the number bought in the run.</summary>
        public Dictionary<int, int> m_szBuyCnts = new Dictionary<int, int>();

        public StoreMgr(Partner partner)
        {
            m_pPartner = partner;
        }

        public SyncStoreData GetStoreData() => m_pStoreData;

        /// <summary>
        /// Opens a store; saved goods ids (from a save) keep the store's earlier offer, otherwise every
        /// goods of the store is shown. onBuy is told the goods id of each buy.
        /// </summary>
        public void OpenStrore(int storeOwnerID, int storeID, List<int> szSaveGoods, Action<int> onBuy)
        {
            CloseStore();
            m_pOnBuy = onBuy;
            m_pStoreData = new SyncStoreData { m_pOwner = m_pPartner };
            m_pStoreData.m_nStoreId = storeID;

            var drawnWords = new List<WordEntryData>();
            foreach (var cfg in DRCPNRougeStore.m_szDict.Values)
            {
                if (cfg.m_nStoreId != storeID || (szSaveGoods != null && !szSaveGoods.Contains(cfg.m_nId)))
                    continue;
                var goods = new SyncGoodsData();
                goods.m_nID = cfg.m_nId;
                goods.m_nItemId = cfg.m_nItemId;
                goods.m_nPrice = cfg.m_nPrice;
                goods.m_nPriceType = cfg.m_nPriceType;
                goods.m_nMaxBuyCount = cfg.m_nMaxBuyCount;
                goods.m_nBuyCount = m_szBuyCnts.GetValueOrDefault(cfg.m_nId);
                goods.m_nTypeC = DRCPNItem.GetConfig(cfg.m_nItemId)?.m_nTypeC ?? 0;
                if (cfg.m_nWordLevel > 0)
                {
                    goods.m_pWordEntryData = m_pPartner.m_rougeSkillMgr.DrawStoreWord(cfg.m_nWordLevel, drawnWords);
                    if (goods.m_pWordEntryData == null)
                        continue;
                    drawnWords.Add(goods.m_pWordEntryData);
                }
                m_pStoreData.m_szCurrentGoodList.Add(goods);
            }
        }

        /// <summary>Closing gives back the words the store held but did not sell.</summary>
        public void CloseStore()
        {
            if (m_pStoreData == null)
                return;
            foreach (var goods in m_pStoreData.m_szCurrentGoodList)
            {
                if (goods.m_pWordEntryData != null && goods.IsCanBuy())
                    goods.m_pWordEntryData.UpdateReservedCount(-1);
            }
            m_pStoreData = null;
        }

        public bool CheckGoodsCost(SyncGoodsData data)
        {
            if (m_pStoreData != null && m_pStoreData.m_nFreeBuyCount > 0)
                return true;
            return data.m_nPrice <= 0 || m_pPartner.m_moneyMgr.GetGameMoney(data.m_nPriceType) >= data.m_nPrice;
        }

        /// <summary>Pays for the goods: a free buy first, else its price in run money.</summary>
        public Task<bool> SubGoodsCostAsync(SyncGoodsData data)
        {
            if (m_pStoreData != null && m_pStoreData.m_nFreeBuyCount > 0)
            {
                m_pStoreData.m_nFreeBuyCount--;
                return Task.FromResult(true);
            }
            if (data.m_nPrice <= 0)
                return Task.FromResult(true);
            return Task.FromResult(m_pPartner.m_moneyMgr.Sub_GameMoney(data.m_nPriceType, data.m_nPrice, "RougeStore") > 0);
        }

        /// <summary>Hands over bought goods: its word takes effect, or its item is given.</summary>
        public void OnSelectWord(SyncGoodsData data, SyncStoreData store, int pickSlot)
        {
            data.m_nBuyCount++;
            m_szBuyCnts[data.m_nID] = m_szBuyCnts.GetValueOrDefault(data.m_nID) + 1;
            if (data.m_pWordEntryData != null)
            {
                data.m_pWordEntryData.UpdateReservedCount(-1);
                m_pPartner.m_rougeSkillMgr.OnAddWord(data.m_pWordEntryData.m_nWordEntryId);
            }
            else if (data.m_nItemId > 0)
            {
                m_pPartner.m_dropItemMgr.GiveItem(data.m_nItemId, 1, DropItemHelper.Reason.RougeShop);
            }
            m_pOnBuy?.Invoke(data.m_nID);
        }

        /// <summary>After a save restores the buy counts, the open store shows them.</summary>
        public void SyncAllStroeCount()
        {
            if (m_pStoreData == null)
                return;
            foreach (var goods in m_pStoreData.m_szCurrentGoodList)
                goods.m_nBuyCount = m_szBuyCnts.GetValueOrDefault(goods.m_nID);
        }
    }
}
