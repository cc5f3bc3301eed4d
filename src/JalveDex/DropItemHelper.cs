/*
 * Rolls random item drops for a drop module and returns them as a list of four-value entries: a
 * negative per-helper ID, item ID, count, and delay plus the module's drop interval. The public
 * GetDropItems looks up the module config. It runs each weighted drop list some number of times,
 * and each run of GetDropList filters entries by partner and weapon rules, then makes weighted
 * draws. Fixed items are appended last. Counts can be split into several piles by
 * AddItemByDuiCount, and every entry takes the next value from the shared countdown in
 * m_nItemCUID.
 */
using System;
using System.Linq;

namespace JalveDex
{
    public class DropItemHelper
    {
        /// <summary>
        /// Column indexes into one drop-list entry; entries with fewer than six columns are read by
        /// the fallback rules in GetDropItemCount and GetDropItemDuiCount.
        /// </summary>
        public const int DROP_DATA_ITEMID = 0;
        public const int DROP_DATA_RATE = 1;
        public const int DROP_DATA_COUNT_TYPE = 2;
        public const int DROP_DATA_COUNT_PARAM1 = 3;
        public const int DROP_DATA_COUNT_PARAM2 = 4;
        public const int DROP_DATA_DUINUM = 5;
        private GamePlay m_gamePlay;
        /// <summary>
        /// Counts down from -1, so the IDs this instance hands out run -1, -2, -3 and never repeat
        /// within one helper.
        /// </summary>
        private int m_nItemCUID = -1;
        public DropItemHelper(GamePlay gamePlay)
        {
            m_gamePlay = gamePlay;
        }
        public System.Collections.Generic.List<int[]> GetDropItems(
            int nDropID,
            int nExitDropIndex,
            System.Collections.Generic.List<int> szUnLockID,
            Reason nReason,
            int partnerID = 0
        )
        {
            var szDropItems = new System.Collections.Generic.List<int[]>();
            // An unknown drop ID gives an empty list rather than null.
            var config = DRCPNDropModuleInfo.GetConfig(nDropID);
            if (config == null)
                return szDropItems;
            szDropItems = GetDropItems(szDropItems, partnerID, config, nExitDropIndex, szUnLockID, nReason);
            return szDropItems;
        }
        
        /// <summary>
        /// Each full 10000 of weight is one guaranteed run, and the remainder is a chance out of
        /// 10000 for one more run; 25000 gives 2 runs plus a 50% chance of a third.
        /// </summary>
        private int GetDropListRunCount(int nWeight)
                {
                    if (nWeight <= 0)
                        return 0;
                    int nCount = nWeight / 10000;
                    int nLeft = nWeight % 10000;
                    // Random.Range with ints excludes the upper bound, so the roll is 0 to 9999
                    // and a remainder of 10000 would always succeed.
                    if (UnityEngine.Random.Range(0, 10000) < nLeft)
                    {
                        nCount++;
                    }
                    return nCount;
                }
        
            private System.Collections.Generic.List<int[]> GetDropItems(
            System.Collections.Generic.List<int[]> szDropItems,
            int nPartnerID,
            DRCPNDropModuleInfo pModule,
            int nExitDropIndex,
            System.Collections.Generic.List<int> szUnLockID,
            Reason nReason
        )
        {
            foreach (var data in pModule.m_szList)
            {
                // Each list row is a delay followed by pairs of drop-list config ID and run
                // weight.
                var nDelayTime = data[0];
                var szDropListCfgIDs = data.Skip(1).ToArray();
                for (int i = 0; i < szDropListCfgIDs.Length; i += 2)
                {
                    var nDropListInfoCfgID = (int)szDropListCfgIDs[i];
                    var runCount=  GetDropListRunCount(szDropListCfgIDs[i + 1]);
                    for (var k = 0; k < runCount; k++)
                    {
                        GetDropList(pModule, nDropListInfoCfgID, ref szDropItems, nPartnerID, nDelayTime);
                    }
                    
                }
            }

            // Fixed items are added after all weighted lists and are not scaled by any run weight.
            GetGudingList(pModule, ref szDropItems);
            return szDropItems;
        }
        
        /// <summary>
        /// [{掉落道具ID,重复权重,概率类型,参数1[,参数2]}]
        /// </summary>
        private void GetDropList(
            DRCPNDropModuleInfo pModule,
            int nDropListInfoCfgID,
            ref System.Collections.Generic.List<int[]> szDropItems,
            int nPartnerID,
            int delayTime
        )
        {
            // A missing drop-list config contributes nothing instead of failing.
            DRCPNDropListInfo.m_szDict.TryGetValue(nDropListInfoCfgID, out var pInfo);
            if (pInfo == null)
                return;

            var szData = new System.Collections.Generic.List<int[]>();
            var nLength = pInfo.m_szData.Length;
            for (var i = 0; i < nLength; i++)
            {
                var itemID = pInfo.m_szData[i][DROP_DATA_ITEMID];
                var config = DRCPNItem.GetItem(itemID);
                // Entries are filtered once up front, so items with no config, the wrong partner
                // or a locked or unsupported weapon never take part in any draw.
                if (config == null || !CanDrop(config, nPartnerID) || !CanDropWeapon(config, nPartnerID))
                    continue;
                szData.Add(pInfo.m_szData[i]);
            }

            if (szData.Count == 0)
                return;
            int nDrawCount = GetDrawCount(pInfo.m_count);
            // With draw type 1 a picked entry is removed, so later rounds of the same call cannot
            // pick it again.
            bool bDrawByOrder = (pInfo.m_drawType == 1); //1是按顺序，0 是按概率
            var iDrawCount = 0;
            while (iDrawCount < nDrawCount && szData.Count > 0)
            {
                int nQuality = GetDropQuality(pInfo); //当前轮次物品品质
                int nAllRate = GetAllRate(szData, nQuality); //要掉落品质的总权重
                // When no entry has the rolled quality, the round is still used up and drops
                // nothing.
                if (nAllRate <= 0)
                {
                    iDrawCount++;
                    continue;
                }

                // Cumulative pick: with rates 30 and 70 and nRand 45, the first sum 30 is not
                // above 45, so the second entry (sum 100) is chosen.
                int nRand = UnityEngine.Random.Range(0, nAllRate);
                int nRateSum = 0;
                var idx = 0;
                while (idx < szData.Count)
                {
                    int itemID = szData[idx][DROP_DATA_ITEMID];
                    var config = DRCPNItem.GetItem(itemID);
                    if (config == null || nQuality>0 && config.m_nQa != nQuality)
                    {
                        idx++;
                        continue;
                    }

                    nRateSum += szData[idx][DROP_DATA_RATE];
                    if (nRateSum <= nRand)
                    {
                        idx++;
                        continue;
                    }

                    int nItemID = szData[idx][DROP_DATA_ITEMID];
                    // A rolled count of zero adds nothing, but the entry can still be removed
                    // below when draw type is 1.
                    int nCount = GetDropItemCount(szData[idx]);
                    if (nCount > 0)
                    {
                        int nDuiCount = GetDropItemDuiCount(szData[idx]);
                        if (nDuiCount > 0)
                        {
                            AddItemByDuiCount(pModule, nItemID, nCount, nDuiCount, delayTime, ref szDropItems);
                        }
                        else
                        {
							// Entries without piles carry ID, item, count and delay, matching
							// the four-value entries from AddItemByDuiCount.
							szDropItems.Add(new int[] { GetItemCUID(), nItemID, nCount, delayTime + pModule.GetDropInterval() });
						}
                    }

                    if (bDrawByOrder) szData.RemoveAt(idx);
                    break;
                }

                iDrawCount++;
            }
        }

        /// <summary>
        /// With a single value, that value is the fixed draw count. Longer arrays are {value,
        /// weight, ...} pairs; {1,50,2,50} gives 1 or 2 draws at even odds, and the first value is
        /// used if no weight is positive.
        /// </summary>
        private int GetDrawCount(int[] szCount)
        {
            if (szCount == null || szCount.Length == 0)
                return 1; //默认出一个物品
            else if (szCount.Length < 2)
                return System.Math.Max(0, szCount[0]); //最小抽取次数
            return System.Math.Max(0, GetRandWeightValue(szCount, szCount[0]));
        }

        /// <summary>
        /// Quality 0 means every quality counts. Otherwise a quality is picked from {quality,
        /// weight} pairs, falling back to 1 when no weight is positive.
        /// </summary>
        private int GetDropQuality(DRCPNDropListInfo pInfo)
        {
            var sz = pInfo.m_szQualityWeight;
            if (sz == null || sz.Length < 2)
                return 0; //没有限制品质
            return GetRandWeightValue(sz, 1);
        }

        /// <summary>
        /// Reads {value, weight} pairs. Weights of zero or less are skipped in both the total and
        /// the scan, and a trailing unpaired value is ignored.
        /// </summary>
        private int GetRandWeightValue(int[] szWeight, int nDefaultValue)
        {
            int nAllWeight = 0;
            for (var i = 1; i < szWeight.Length; i += 2)
            {
                if (szWeight[i] > 0)
                    nAllWeight += szWeight[i];
            }

            if (nAllWeight <= 0)
                return nDefaultValue;
            int nRateSum = 0;
            int nRand = UnityEngine.Random.Range(0, nAllWeight);
            var idx = 0;
            while (idx + 1 < szWeight.Length)
            {
                var nWeight = szWeight[idx + 1];
                if (nWeight <= 0)
                {
                    idx += 2;
                    continue;
                }

                nRateSum += nWeight;
                if (nRateSum > nRand)
                    return szWeight[idx];
                idx += 2;
            }

            return nDefaultValue;
        }

        /// <summary>
        /// Uses the same quality test as the pick loop in GetDropList, so the total matches exactly
        /// the entries that loop can choose.
        /// </summary>
        private int GetAllRate(System.Collections.Generic.List<int[]> szData, int nQuality)
        {
            var nallRate = 0;
            var nLength = szData.Count;
            for (var i = 0; i < nLength; i++)
            {
                var config = DRCPNItem.GetItem(szData[i][DROP_DATA_ITEMID]);
                if (config == null || nQuality > 0 && config.m_nQa != nQuality)
                    continue; //没有品质限制时，全部品质相加，有品质限制时只相加该品质物品

                nallRate += szData[i][DROP_DATA_RATE];
            }

            return nallRate;
        }

        /// <summary>
        /// Entries with six or more columns use the typed count rule. Shorter entries treat columns
        /// 2 and 3 as an inclusive minimum and maximum.
        /// </summary>
        private int GetDropItemCount(int[] szDropData)
        {
                if (szDropData.Length > DROP_DATA_DUINUM)
                {
                    return GetItemCountByType(
                        szDropData[DROP_DATA_COUNT_TYPE],
                        szDropData[DROP_DATA_COUNT_PARAM1],
                        szDropData[DROP_DATA_COUNT_PARAM2]
                    );
                }

                return GetRandValue(szDropData[2], szDropData[3]);
        }

        /// <summary>
        /// A six-column entry keeps its pile count in column 5, and a five-column entry keeps it in
        /// column 4; anything shorter is not split.
        /// </summary>
        private int GetDropItemDuiCount(int[] szDropData)
        {
            if (szDropData.Length > DROP_DATA_DUINUM)
                return szDropData[DROP_DATA_DUINUM];
            if (szDropData.Length > DROP_DATA_COUNT_PARAM2)//有五位没有6位的兼容处理
            {
                return szDropData[DROP_DATA_COUNT_PARAM2];
            }
            return 0;
        }

        private int GetItemCountByType(int nCountType, int nParam1, int nParam2)
        {
            // Type 2 yields nParam1 plus one extra with chance nParam2 out of 10000; 3 and 2500
            // give 4 a quarter of the time and 3 otherwise.
            if (nCountType == 2) //掉落数量为 nParam1 + 万分之 nParam2
            {
                return nParam1 + (nParam2 > UnityEngine.Random.Range(0, 10000) ? 1 : 0);
            }

            return GetRandValue(nParam1, nParam2);
        }

        /// <summary>
        /// An empty or null owner list lets every partner receive the item. Otherwise nPartnerID
        /// must appear in it.
        /// </summary>
        private bool CanDrop(DRCPNItem itemCfg, int nPartnerID)
        {
            var lstBelongPartnerID = itemCfg.m_szBelongPartnerID;
            if (lstBelongPartnerID != null && lstBelongPartnerID.Length > 0)
            {
                if (Array.LastIndexOf(lstBelongPartnerID, nPartnerID) < 0)
                    return false;
            }
            return true;
        }
        
        private void GetGudingList(DRCPNDropModuleInfo pModule,ref System.Collections.Generic.List<int[]> szDropItems)
        {
            var szData = pModule.m_szGuDingItem;
            // Fixed items come in groups of six: delay, item ID, count type, two count parameters
            // and pile count. An incomplete trailing group is ignored.
            for (int i = 0; i + 5 < szData.Length; i += 6)
            {
                int nDelayTime = szData[i];//延迟时间
                int nItemCount = GetItemCountByType(szData[i + 2], szData[i + 3], szData[i + 4]);
                AddItemByDuiCount(pModule, szData[i + 1], nItemCount, szData[i + 5], nDelayTime, ref szDropItems);
            }
        }

        private void AddItemByDuiCount(
         DRCPNDropModuleInfo pModule,
         int nItemID,
         int nItemCount,
         int nDuiCount,
         int delayTime,
         ref System.Collections.Generic.List<int[]> szDropItems
)
         {
            // Counts of zero or less add no entry.
            if (nItemCount <= 0)
                return;
    
            // 只有当物品数量大于1 且 堆数大于1时才需要分割
            if (nItemCount > 1 && nDuiCount > 1)
            {
                // The pile count becomes a pile size of count divided by piles, rounded up. For 10
                // items in 3 piles the size is 4, so the loop below emits 4, 4 and 2.
                nDuiCount = System.Math.Min(nDuiCount, nItemCount);
                nDuiCount = nItemCount / nDuiCount;
                if (nItemCount % nDuiCount > 0)
                {
                    nDuiCount++;
                }
                while (nItemCount > 0)
                {
                    if (nItemCount > nDuiCount)
                        nItemCount -= nDuiCount;
                    else
                    {
                        nDuiCount = nItemCount;
                        nItemCount = 0;
                    }
                    // Each pile gets its own ID, and the drop interval is requested again for
                    // every pile.
                    szDropItems.Add(new int[] { GetItemCUID(), nItemID, nDuiCount, delayTime + pModule.GetDropInterval() });
                }
            }
            else
            {
                szDropItems.Add(new int[] { GetItemCUID(), nItemID, nItemCount, delayTime + pModule.GetDropInterval() });
            }
         }
        /// <summary>
        /// Only items of type 501 are checked; they need a weapon config keyed by their first
        /// ability value, the partner among its owners, and an unlock in the partner's collection.
        /// </summary>
        private bool CanDropWeapon(DRCPNItem itemCfg, int nPartnerID)
        {
                //判断枪械信息配置是否存在
                if (itemCfg.m_nTypeC == 501)
                {
                    DRCPNWeapon.m_szDict.TryGetValue(itemCfg.m_szAbility[0], out var gunData);

                    if (gunData == null)
                        return false;

                    //判断该枪械支持的英雄列表
                    if (ArrayUtils.IndexOf(gunData.m_szOwnerHeroID, nPartnerID) < 0)
                    {
                        return false; //物品不支持当前英雄
                    }

                    //判断改枪械是否已经解锁
                    var bIsUnlokced = m_gamePlay.GetPartner().m_collectionMgr.IsUnlocked(itemCfg.m_nItemID, false);
                    if (!bIsUnlokced)
                        return false; //未解锁
                }
            
            return true;
        }

        public int GetItemCUID()
        {
            // Returns the current value and then decrements it, so successive calls give -1, -2,
            // -3.
            return m_nItemCUID--;
        }

        /// <summary>
        /// 在 [nMin, nMax] 区间随机返回一个数，其中nMin为下限，nMax为上限。
        /// </summary>
        /// <param name="nMin"></param>
        /// <param name="nMax"></param>
        /// <returns></returns>
        private int GetRandValue(int nMin, int nMax)
        {
            // When nMax is not above nMin, nMin is returned as is.
            if (nMax - nMin <= 0)
            {
                return nMin;
            }
            // The exclusive upper bound plus one makes nMax reachable; for 2 and 5 the result is 2
            // to 5.
            return nMin + UnityEngine.Random.Range(0, nMax - nMin + 1);
        }
        /// <summary>
        /// Explicit numbers fix each reason's integer value, so changing one alters what any stored
        /// or compared integer means.
        /// </summary>
        public enum Reason
        {
	    	MONSTER_DEATH = 1,
            GameAcEvent_OK = 2,
	    	BossMonster_Death = 3,
	    	Supply = 4,
	    	EventAction = 5,
	    	DuBo = 6,
	    	FAElvEvtReward = 7,
            FARReward = 8,
            Box = 9,
            YanShengEWaiDiaoLuo = 10,
			RougeShop = 11,
			HDBX = 12,
			AccTalentExDrop = 13,
			ResonanceClub = 14,
			MatrixRW = 17,
			MWaveExtraDrop = 18,
			EleDropItem = 19,
			AccTalentStartDrop = 20,
			OrcharTimeReward = 21,
			MChestReward = 22,
			SelectWeapon = 23,
			SaveData = 24,
			EnFightWin = 25,
			EnFightLose = 26,
        }
	}
}
