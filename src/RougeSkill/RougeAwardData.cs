/*
 * Keeps a character's collected word entries indexed three ways: by award type, by configured
 * level, and as a list of the newest unlocks. It also draws candidate entries from these
 * collections for reward choices. AddWordEntry and RemoveWordEntry keep the three collections in
 * step, and removal depends on each entry's repeat count. GetWordEntry first rolls one quality per
 * slot into m_szQuaList, then fills slots either from the new-unlock list or from a pool above a
 * weight threshold, and tops up any shortfall with weighted random picks from the whole type pool.
 * Candidate pools pass through the exclude and reserved filters, and the top-up pool also through
 * the partner collection filter. Every result is trimmed by FinalizeWordEntryResult.
 */
using System.Collections.Generic;
using UnityEngine;
using JalveDex;

namespace RougeSkill
{
    public class RougeAwardData
    {
        /// <summary>
        /// Read only by OnRemoveCollectLock, where an owner that is a Partner turns on the
        /// collection-unlock filter.
        /// </summary>
        JalveDex.Character m_pOwner;
        /// <summary>
        /// Keyed by each entry's m_nAwardType, and each list holds an entry at most once.
        /// GetAllWordEntryByType copies from it, with type 0 meaning every list merged.
        /// </summary>
        public Dictionary<int, List<WordEntryData>> m_szAllAwardList = new Dictionary<int, List<WordEntryData>>(); //所有的词条
        /// <summary>
        /// Keyed by the entry config's m_nLevel. A key is removed once its list empties during
        /// removal, so CheckWordEntryLevelHave only sees populated levels.
        /// </summary>
        private Dictionary<int, List<WordEntryData>> m_szAllLevelWordEntryList = new Dictionary<int, List<WordEntryData>>(); //等级词条类型词条
        
        /// <summary>
        /// Source pool for GetWordEntry when IsFristUnLock is set.
        /// </summary>
        public List<WordEntryData> m_szNewUnlockList = new List<WordEntryData>(); //最新解锁的词条
        /// <summary>
        /// One rolled quality per draw slot, where -1 means any quality. GetRandomQua refills it at
        /// the start of every GetWordEntry, and GetQuaWordList and the top-up loop read it by slot
        /// index.
        /// </summary>
        private List<int> m_szQuaList = new List<int>();
        public RougeAwardData(JalveDex.Character pOwner)
        {
            m_pOwner = pOwner;
        }

        public void ClearData()
        {
            m_szAllAwardList.Clear();
            m_szAllLevelWordEntryList.Clear();
            m_szNewUnlockList.Clear();
        }

        /// <summary>
        /// The entry always joins the type and level indexes. Initial loading (isInit) leaves the
        /// new-unlock list alone, and IsFrist empties that list first so it restarts from this
        /// entry.
        /// </summary>
        public void AddWordEntry(WordEntryData pData, bool isInit, bool IsFrist)
        {
            OnAddAwardListByType(pData.m_nAwardType, pData);
            AddWordEntryToLevelList(pData);
            if (isInit == true)
                return;

            if (IsFrist == true)
            {
                OnClearNewUnLockWordEntry();
            }

            OnAddWordEntry(pData, m_szNewUnlockList);
        }

        private void OnAddAwardListByType(int m_nAwardType, WordEntryData pData)
        {
            if (m_szAllAwardList.ContainsKey(m_nAwardType) == false)
            {
                m_szAllAwardList.Add(m_nAwardType, new List<WordEntryData>());
            }
            OnAddWordEntry(pData, m_szAllAwardList[m_nAwardType]);
        }

        /// <summary>
        /// Adds only if the list does not already contain the entry, so repeated adds never
        /// duplicate it.
        /// </summary>
        public void OnAddWordEntry(WordEntryData pData, List<WordEntryData> szList)
        {
            if (szList.Contains(pData) == true)
                return;
            szList.Add(pData);
        }

        private void OnRemoveAwardListByType(int m_nAwardType, WordEntryData pData, bool IsClearALl = false)
        {
            if (m_szAllAwardList.ContainsKey(m_nAwardType) == false)
                return;
            
            RemoveWordEntry(pData, m_szAllAwardList[m_nAwardType], IsClearALl);
        }

        /// <summary>
        /// Order matters. The type-list step changes the repeat count (zeroed when IsClearALl,
        /// otherwise OnCastNum), and the level and new-unlock steps then read the updated count.
        /// The new-unlock call passes isChangeWord false so the count is not changed twice. If the
        /// entry's award type has no list, the count is left untouched.
        /// </summary>
        public void RemoveWordEntry(WordEntryData pData,bool IsClearALl = false)
        {
            OnRemoveAwardListByType(pData.m_nAwardType,pData, IsClearALl);
            RemoveWordEntryFromLevelList(pData);
            RemoveWordEntry(pData, m_szNewUnlockList, IsClearALl,false);
        }

        /// <summary>
        /// With isChangeWord the count is updated even when the entry is not in szList. The entry
        /// leaves szList only once m_nCurRepeatCount is 0 or below.
        /// </summary>
        public void  RemoveWordEntry(WordEntryData pData,List<WordEntryData> szList,bool IsClearALl = false,bool isChangeWord = true)
        {
            if (isChangeWord == true)
            {
                if (IsClearALl == true)
                {
                    pData.m_nCurRepeatCount = 0;
                }
                else
                    pData.OnCastNum();
            }


            if (szList.Contains(pData) == false)
                return;

            if (pData.m_nCurRepeatCount > 0)
                return;

            szList.Remove(pData);
        }

        public void OnClearNewUnLockWordEntry()
        {
            m_szNewUnlockList.Clear();
        }

        public void AddWordEntryToLevelList(WordEntryData pData)
        {
            List<WordEntryData> LeveList = null;
            int nLoveID = pData.m_pWordEntryCfg.m_nLevel;
            // A level's list is created holding its first entry, so a stored level list starts
            // non-empty.
            if (m_szAllLevelWordEntryList.TryGetValue(nLoveID,out LeveList) == true)
            {
                if (LeveList.Contains(pData) == false)
                {
                    LeveList.Add(pData);
                }
            }
            else
            {
                m_szAllLevelWordEntryList.Add(nLoveID,new List<WordEntryData>()
                {
                    pData
                });
            }
        }

        private void RemoveWordEntryFromLevelList(WordEntryData pData)
        {
            List<WordEntryData> tempData = null;
            int nWordEntryID = pData.m_pWordEntryCfg.m_nLevel;
            if(m_szAllLevelWordEntryList.TryGetValue(nWordEntryID,out tempData) == true)
            {
                // Same gate as the type list: the entry stays indexed while its repeat count is at
                // least 1.
                if (pData.m_nCurRepeatCount < 1)
                {
                    tempData.Remove(pData);
                }

                if (tempData.Count <= 0)
                    m_szAllLevelWordEntryList.Remove(nWordEntryID);
            }
        }
        
        

        /// <summary>
        /// True only when the entry is currently in the list for its own award type.
        /// </summary>
        public bool CheckWordEntryEffect(WordEntryData pData)
        {
            if (m_szAllAwardList.ContainsKey(pData.m_nAwardType) == false)
            {
                return false;
            }

            return m_szAllAwardList[pData.m_nAwardType].Contains(pData);
        }

        /// <summary>
        /// Returns at most count entries with nulls removed. A non-null szExcludeList passed by the
        /// caller is appended with the first-pass picks. Entries picked in the top-up are reserved
        /// (UpdateReservedCount); first-pass picks are not.
        /// </summary>
        public List<WordEntryData> GetWordEntry(int count, int awardType, List<WordEntryData> szExcludeList, bool IsFristUnLock, int nWeightLvNum, int[][] szQuaRandomData)
        {
            List<WordEntryData> szRontionResult = null;
            List<WordEntryData> tempData;
            int nHaveCount = 0;
            int nRandomWordEntry = 0;
            List<WordEntryData> listTemp = null; //随机出来的词条
            int nQua = 0;
            bool IsfildEntry = true;//表示为空的

            // Must run first, because both first-pass paths and the top-up loop read m_szQuaList.
            GetRandomQua(szQuaRandomData);

            //处理唯一品质
            {
                if (IsFristUnLock)
                {
                    //第一次走解锁新的词条
                    szRontionResult = OnRandomUnLockList(count, szExcludeList, out nHaveCount);
                }
                else
                {
                    //走正常随机信息
                    szRontionResult = OnGetGreaterWeightLvNumList(count, awardType, szExcludeList, out nHaveCount, nWeightLvNum);
                }
            }
            
            if (szRontionResult == null)
                return new List<WordEntryData>();

            // nHaveCount is how many slots the first pass could not fill. At zero or below there
            // is no top-up.
            if (nHaveCount <= 0)
                return FinalizeWordEntryResult(szRontionResult, count);

            if (szExcludeList == null)
            {
                szExcludeList = new List<WordEntryData>();
            }
            // Adding the first-pass picks to the exclude list keeps the top-up from drawing them
            // again.
            szExcludeList.AddRange(szRontionResult);

            // The top-up pool is every entry of the type with no weight threshold. For partner
            // owners it is further limited to collection-unlocked entries.
            tempData = GetAllWordEntryByType(awardType);
            //2.1、处理随机词条排除项
            OnExclude(szExcludeList, ref tempData);
            OnRemoveReserved(ref tempData);
            OnRemoveCollectLock(ref tempData);

            nRandomWordEntry = 0;
            // Walks slot by slot. A non-null first-pass slot is kept, a null placeholder (quality
            // miss in GetQuaWordList) is filled in place, and slots beyond the first-pass list are
            // appended, each drawn with that slot's rolled quality. Example: first pass [A, null]
            // with count 3 keeps A, fills slot 1 with a pick of quality m_szQuaList[1], then
            // appends a pick for slot 2.
            while (nRandomWordEntry < count)
            {
                if (nRandomWordEntry < m_szQuaList.Count)
                    nQua = m_szQuaList[nRandomWordEntry];
                else
                    nQua = -1;

                IsfildEntry = true;

                if (nRandomWordEntry < szRontionResult.Count)
                {
                    if (szRontionResult[nRandomWordEntry] != null)
                    {
                        nRandomWordEntry++;
                        continue;
                    }
                    else
                        IsfildEntry = false;
                }
                    
                //3.根据权重随机
                listTemp = RandomWordEntry(1, tempData, nQua);
                // No entry of the needed quality with positive weight remains. The slot is left as
                // is, and a null placeholder is stripped below.
                if (listTemp.Count < 1)
                {
                    nRandomWordEntry++;
                    continue;
                }

                if (IsfildEntry == false)
                    szRontionResult[nRandomWordEntry] = listTemp[0];
                else
                    szRontionResult.Add(listTemp[0]);
                nRandomWordEntry++;
            }
            
            // Runs backward so RemoveAt never shifts an index not yet visited.
            for (nRandomWordEntry = (szRontionResult.Count - 1); nRandomWordEntry > -1; nRandomWordEntry--)
            {
                if (szRontionResult[nRandomWordEntry] == null)
                {
                    szRontionResult.RemoveAt(nRandomWordEntry);
                }
                    
            }
            
            
            return FinalizeWordEntryResult(szRontionResult, count);
        }

        /// <summary>
        /// 获取词条权重
        /// </summary>
        /// <param name="szQuaRandomData"></param>
        /// <returns></returns>
        private List<int> GetRandomQua(int[][] szQuaRandomData)
        {
            m_szQuaList.Clear();
            // No rows leaves the list empty, so the first pass takes entries in sort order without
            // matching quality.
            if (szQuaRandomData == null || szQuaRandomData.Length < 1) return m_szQuaList;

            int nRandomResult;
            for (int i = 0; i < szQuaRandomData.Length; i++)
            {
                // Each row is a flat [quality, weight, quality, weight, ...] array, and GetRoll
                // returns the even index of the picked pair. Example: for [3,10,4,30] the roll is
                // 0–39; below 10 gives quality 3, otherwise 4. A row without positive weight
                // yields -1, meaning any quality.
                nRandomResult = RougeAwardFun.GetRoll(szQuaRandomData[i]);
                if (nRandomResult == -1)
                {
                    m_szQuaList.Add(nRandomResult);
                    continue;
                }
                
                m_szQuaList.Add(szQuaRandomData[i][nRandomResult]);
            }

            return m_szQuaList;
        }
        
        /// <summary>
        /// 获取大于等于等级词条
        /// </summary>
        /// <param name="nCount"></param>
        /// <param name="awardType"></param>
        /// <param name="szExcludeList"></param>
        /// <param name="nHaveCount"></param>
        /// <param name="nWeightLvNum"></param>
        /// <returns></returns>
        private List<WordEntryData> OnGetGreaterWeightLvNumList(int nCount, int awardType, List<WordEntryData> szExcludeList, out int nHaveCount,int nWeightLvNum)
        {
            int nOverWeightLv = 0; //高于权重等级数量
            List<WordEntryData> listData = new List<WordEntryData>();

            listData = GetAllWordEntryByType(awardType);
            //处理随机词条排除项
            OnExclude(szExcludeList, ref listData);
            // Passing nWeightLvNum drops every candidate whose m_nWeight is below it.
            OnRemoveReserved(ref listData, nWeightLvNum);
            nHaveCount = 0;
            // Without rolled qualities the candidates are taken in sorted order. Example: 2
            // candidates for count 3 returns both with nHaveCount 1, while 5 candidates are sorted
            // and the first 3 returned with nHaveCount 0.
            if (m_szQuaList.Count < 1)
            {
                if (listData.Count <= nCount)
                {
                    nHaveCount = nCount - listData.Count;
                    return listData;
                }

                listData.Sort(new WordEntryWeightComparer());
                return listData.GetRange(0, nCount);
            }
            else
            {
                listData.Sort(new WordEntryWeightComparer());
                return GetQuaWordList(listData, nCount, out nHaveCount);
            }
        }

        private List<WordEntryData> OnRandomUnLockList(int nCount, List<WordEntryData> szExcludeList, out int nHaveCount)
        {
            List<WordEntryData> szEntryDataList = new List<WordEntryData>();
            // Works on a copy, so filtering never changes m_szNewUnlockList itself. Unlike the
            // weight path, no weight threshold is applied.
            szEntryDataList.AddRange(m_szNewUnlockList);
            OnExclude(szExcludeList, ref szEntryDataList);
            OnRemoveReserved(ref szEntryDataList);
            nHaveCount = 0;
            if (m_szQuaList.Count < 1)
            {
                if (szEntryDataList.Count <= nCount)
                {
                    nHaveCount = nCount - szEntryDataList.Count;
                    return szEntryDataList;
                }

                szEntryDataList.Sort(new WordEntryComparer());
                return szEntryDataList.GetRange(0, nCount);
            }
            else
            {
                szEntryDataList.Sort(new WordEntryComparer());
                return GetQuaWordList(szEntryDataList, nCount, out nHaveCount);
            }
        }
        
        
        /// <summary>
        /// 获取等级权重词条
        /// </summary>
        /// <param name="tempData"></param>
        /// <param name="nCount"></param>
        /// <param name="nHaveCount"></param>
        /// <returns></returns>
        private List<WordEntryData> GetQuaWordList(List<WordEntryData> tempData ,int nCount ,out  int nHaveCount)
        {
            List<WordEntryData> szRontionResult = new List<WordEntryData>();
            int nQua;
            bool IsHaveQua = false;
            int nCurrSucuessNum = 0;

            nHaveCount = nCount;
            // Fills each slot from the sorted list: quality -1 (or a slot past m_szQuaList) takes
            // the head, otherwise the matching entry found from the end. Example: qualities [2]
            // with count 2 takes a quality-2 entry or a null for slot 0, then the head for slot 1.
            for (int i = 0; i < nCount; i++)
            {
                if (tempData.Count < 1)
                {
                    // Candidates ran out, so the returned list is shorter than nCount and
                    // nHaveCount counts the rest.
                    nHaveCount = nCount - nCurrSucuessNum;
                    return szRontionResult;
                }

                if (i < m_szQuaList.Count)
                    nQua = m_szQuaList[i];
                else
                    nQua = -1;
                
                if (nQua == -1)
                {
                    szRontionResult.Add(tempData[0]);
                    tempData.RemoveAt(0);
                    nCurrSucuessNum++;
                    continue;
                }

                IsHaveQua = false;
                // Searches from the end, so among equal-quality matches the last in sort order is
                // taken.
                for (int j = tempData.Count - 1; j > -1; j--)
                {
                    if (tempData[j].m_pWordEntryCfg.m_nQuality == nQua)
                    {
                        szRontionResult.Add(tempData[j]);
                        tempData.RemoveAt(j);
                        IsHaveQua = true;
                        nCurrSucuessNum++;
                        break;
                    }
                }

                // The null placeholder keeps slot positions aligned with m_szQuaList, so
                // GetWordEntry can later fill that slot with the same quality.
                if(IsHaveQua == false)
                    szRontionResult.Add(null);
            }
            
            nHaveCount = nCount - nCurrSucuessNum;
            return szRontionResult;
        }
        
        

        //随机出词条
        private List<WordEntryData> RandomWordEntry(int count, List<WordEntryData> tempData, int nQua = -1)
        {
            int weightSum = 0;
            int nWordEntryCount = 0;

            List<WordEntryData> szRontionResult = new List<WordEntryData>();
            // Picks are removed from tempData, the caller's own list, so later slots cannot draw
            // them again, and each pick is reserved. The loop stops at count picks, an empty pool,
            // or zero total weight for the quality.
            while (szRontionResult.Count < count && tempData.Count > 0)
            {
                weightSum = RougeAwardFun.GetTotalWeight(tempData, nQua);
                if (weightSum < 1)
                {
                    break;
                }

                WordEntryData getEntryInfo = RougeAwardFun.GetWordEntryData(tempData, weightSum, nQua);
                
                if (!szRontionResult.Contains(getEntryInfo))
                {
                    szRontionResult.Add(getEntryInfo);
                    tempData.Remove(getEntryInfo);
                    getEntryInfo.UpdateReservedCount(1);
                }

                nWordEntryCount++;
                // Caps the loop at 1000 rounds in case picks keep repeating without the result
                // growing.
                if (nWordEntryCount > 1000)
                {
                    Debug.LogError("循环超时，数据异常...");
                    break;
                }
            }

            return szRontionResult;
        }

        public List<WordEntryData> GetAllWordEntryByType(int awardType)
        {
            List<WordEntryData> szResult = new List<WordEntryData>();
            // Type 0 merges every type list. Any other type copies that one list, or returns an
            // empty list if it is absent.
            if (awardType == 0)
            {
                foreach (List<WordEntryData> item in m_szAllAwardList.Values)
                {
                    if (item == null || item.Count < 1)
                        continue;
                    szResult.AddRange(item);
                }

                return szResult;
            }
            
            if (m_szAllAwardList.ContainsKey(awardType) == false)
            {
                return szResult;
            }

            szResult.AddRange(m_szAllAwardList[awardType]);
            return szResult;
        }
        
        /// <summary>
        /// 获取指定等级词条
        /// </summary>
        /// <param name="level"></param>
        /// <param name="szExcludeList"></param>
        /// <returns></returns>
        public WordEntryData GetWordEntryByLevel(int level, List<WordEntryData> szExcludeList)
        {
            List<WordEntryData> szEntryData = null;
            List<WordEntryData> tempData = new List<WordEntryData>();
            //1、查找该天赋所有词条
            m_szAllLevelWordEntryList.TryGetValue(level, out szEntryData);
            // A level that was never indexed, or was removed after emptying, yields null.
            if (szEntryData == null) return null;

            //拷贝词条信息，防止修改数据
            tempData.AddRange(szEntryData);
            //处理随机词条排除项
            OnExclude(szExcludeList, ref tempData);
            OnRemoveReserved(ref tempData);

            // An empty filtered pool gives a weight of 0 but skips this error. GetWordEntryData
            // then finds nothing and the null branch below logs instead.
            int nWeightSum = RougeAwardFun.GetTotalWeight(tempData);
            if (nWeightSum <= 0 && (tempData.Count > 0))
            {
                Debug.LogError("无法获取到词条了，词条总权重为0");
                return null;
            }

            WordEntryData getEntryInfo = RougeAwardFun.GetWordEntryData(tempData, nWeightSum);

            if (getEntryInfo == null)
            {
                Debug.LogError($"=======商店抽取等级词条为空========{level}==========");
                return null;
            }

            // Reserves the pick so later filtering by OnRemoveReserved can account for it.
            getEntryInfo.UpdateReservedCount(1);
            return getEntryInfo;
        }

        /// <summary>
        /// 排除项
        /// </summary>
        /// <param name="szExcludeList"></param>
        /// <param name="tempData"></param>
        private void OnExclude(List<WordEntryData> szExcludeList, ref List<WordEntryData> tempData)
        {
            int i = 0;
            if (szExcludeList == null)
                return;

            // Removes one matching occurrence per exclude item and skips null items.
            for (i = 0; i < szExcludeList.Count; i++)
            {
                if (szExcludeList[i] == null)
                    continue;

                if (tempData.Contains(szExcludeList[i]) == false)
                    continue;

                tempData.Remove(szExcludeList[i]);
            }
        }

        private List<WordEntryData> FinalizeWordEntryResult(List<WordEntryData> szDataList, int nCount)
        {
            List<WordEntryData> szResult = new List<WordEntryData>();
            if (szDataList == null)
                return szResult;

            // Ids are deduplicated across the whole result. An nCount of 0 or below means no cap.
            HashSet<int> szUsedWordEntryIds = new HashSet<int>();
            for (int i = 0; i < szDataList.Count; i++)
            {
                WordEntryData pCandidateData = szDataList[i];
                if (pCandidateData == null)
                    continue;

                if (!szUsedWordEntryIds.Add(pCandidateData.m_nWordEntryId))
                {
                    Debug.LogError($"Rouge draw result has duplicated wordEntryId={pCandidateData.m_nWordEntryId}. Please check pool config.");
                    continue;
                }

                int nPreWordEntryId;
                if (!IsWordGroupStarCandidateValid(pCandidateData, out nPreWordEntryId))
                {
                    Debug.LogError($"Rouge draw result skipped locked high-star core word. wordEntryId={pCandidateData.m_nWordEntryId}, preWordEntryId={nPreWordEntryId}. Please check WordGroup config.");
                    continue;
                }

                szResult.Add(pCandidateData);
                if (nCount > 0 && szResult.Count >= nCount)
                    break;
            }

            return szResult;
        }

        private bool IsWordGroupStarCandidateValid(WordEntryData data, out int preWordEntryId)
        {
            // Non-core words, core words without star data, and star level 1 or no predecessor all
            // pass. Otherwise the predecessor found in the entry's runtime pools must have
            // m_nEffectiveNum above 0. Example: a star-2 core word whose star-1 predecessor has
            // effective count 0 is rejected.
            preWordEntryId = 0;
            if (data == null || data.m_pWordEntryCfg == null)
                return false;

            if (data.m_pWordEntryCfg.m_nType != WordAwardType.Core)
                return true;

            int nStarLevel;
            int nStarGroupId;
            if (!DRCPNWordGroup.TryGetWordStarData(data.m_nWordEntryId, out nStarLevel, out nStarGroupId, out preWordEntryId))
                return true;

            if (nStarLevel <= 1 || preWordEntryId <= 0)
                return true;

            WordEntryData pPreWordEntryData = GetPoolWordEntryData(data, preWordEntryId);
            return pPreWordEntryData != null && pPreWordEntryData.m_nEffectiveNum > 0;
        }

        private WordEntryData GetPoolWordEntryData(WordEntryData data, int wordEntryId)
        {
            if (data == null || data.m_szRougeRuntimeWordPool == null)
                return null;

            // Searches the entry's runtime pools in list order and returns the first entry found
            // with that id.
            for (int i = 0; i < data.m_szRougeRuntimeWordPool.Count; i++)
            {
                RougeRuntimeWordPool pRuntimePool = data.m_szRougeRuntimeWordPool[i];
                if (pRuntimePool == null || pRuntimePool.m_pRougeObjectPool == null)
                    continue;

                WordEntryData pWordEntryData = pRuntimePool.m_pRougeObjectPool.GetWordEntryData(wordEntryId);
                if (pWordEntryData != null)
                    return pWordEntryData;
            }

            return null;
        }

        
        
        private void OnRemoveCollectLock(ref List<WordEntryData> tempData)
        {
            // Only partner owners have a collection filter; any other owner keeps every candidate.
            Partner pPartner = m_pOwner as Partner;
            if (pPartner == null)
                return ;

            for (int i = tempData.Count - 1; i >= 0; i--)
            {
                var data = tempData[i];

                if (!pPartner.m_collectionMgr.IsUnlocked(data.m_nWordEntryId))
                {
                    tempData.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// 移除已选择项
        /// </summary>
        /// <param name="tempData"></param>
        /// <param name="nWeightLvNum"></param>
        public void OnRemoveReserved(ref List<WordEntryData> tempData, int nWeightLvNum = -1)
        {
            int i = 0;
            if (tempData == null)
                return;

            PartnerData pPartnerData = null;
            HashSet<int> szCandidateIds = new HashSet<int>();
            
            // PartnerData comes from the first candidate owned by a Partner and is then used for
            // the lucky-type check on all candidates.
            for (i = 0; i < tempData.Count; i++)
            {
                Partner pPartner = tempData[i]?.m_pOwner as Partner;
                if (pPartner != null)
                {
                    pPartnerData = pPartner.m_pData;
                    break;
                }
            }

            // Runs backward so RemoveAt is safe. For duplicate ids, the copy with the highest
            // index is seen first and kept.
            for (i = tempData.Count - 1; i >= 0; i--)
            {
                if (tempData[i] == null)
                {
                    tempData.RemoveAt(i);
                    continue;
                }

                if (!szCandidateIds.Add(tempData[i].m_nWordEntryId))
                {
                    Debug.LogError($"Rouge draw candidate has duplicated wordEntryId={tempData[i].m_nWordEntryId}. Please check pool config.");
                    tempData.RemoveAt(i);
                    continue;
                }

                int nPreWordEntryId;
                if (!IsWordGroupStarCandidateValid(tempData[i], out nPreWordEntryId))
                {
                    Debug.LogError($"Rouge draw candidate skipped locked high-star core word. wordEntryId={tempData[i].m_nWordEntryId}, preWordEntryId={nPreWordEntryId}. Please check WordGroup config.");
                    tempData.RemoveAt(i);
                    continue;
                }

                if (tempData[i].CheckHaveCount() == false)
                {
                    tempData.RemoveAt(i);
                    continue;
                }
                
                if (pPartnerData != null && tempData[i].IsCheckCanLuckyByType(pPartnerData) == false)
                {
                    tempData.RemoveAt(i);
                    continue;
                }

                // -1 turns the weight threshold off, so the remaining checks alone decide.
                if (nWeightLvNum == -1)
                    continue;

                if (tempData[i].m_nWeight < nWeightLvNum)
                {
                    tempData.RemoveAt(i);
                }
            }
        }

        
       
        
        /// <summary>
        /// True only for a level whose list exists and holds at least one entry.
        /// </summary>
        public bool CheckWordEntryLevelHave(int level)  //检查该等级是否有词条
        {
            List<WordEntryData> szEntryData = null;
            m_szAllLevelWordEntryList.TryGetValue(level, out szEntryData);
            if (szEntryData == null) return false;

            return szEntryData.Count > 0;
        }
    }
}
