using System;
using System.Collections.Generic;
using JalveDex;
using Mirror;
using UnityEngine;

namespace RougeSkill
{
    /// <summary>
    /// The word offers of one player: the pool of words that can still be drawn, one open offer at a
    /// time (three words shown through an OpenRougeNetworkEntity), and taking the chosen word.
    /// </summary>
    public class RougeSkillMgr
    {
        readonly Partner m_pOwner;
        readonly RougeAwardData m_pAwardData;
        readonly RougeRuntimeWordPool m_pRuntimePool;
        int m_nSchemeId;

        int m_nDrawId;
        readonly List<WordEntryData> m_szOffer = new List<WordEntryData>();
        Action<int> m_pOnSelected;
        OpenRougeNetworkEntity m_pOfferEntity;

        public RougeSkillMgr(Partner owner)
        {
            m_pOwner = owner;
            m_pAwardData = new RougeAwardData(owner);
            m_pRuntimePool = new RougeRuntimeWordPool();
        }

        RougeMgr Rouge => m_pOwner.m_pData.m_rougeMgr;

        public int SchemeId => m_nSchemeId;
        public IReadOnlyList<WordEntryData> CurrentOffer => m_szOffer;

        /// <summary>Fills the pool with every word whose prerequisites are met.</summary>
        public void InitRougeSkill(int schemeId)
        {
            m_nSchemeId = schemeId;
            m_pRuntimePool.m_pRougeObjectPool = Rouge.m_pPool;
            m_pAwardData.ClearData();
            RefreshPool();
        }

        void RefreshPool()
        {
            foreach (var cfg in DRCPNWordEntry.m_szDict.Values)
            {
                var data = Rouge.GetWordEntryData(cfg.m_nWordEntryId);
                if (!data.m_szRougeRuntimeWordPool.Contains(m_pRuntimePool))
                    data.m_szRougeRuntimeWordPool.Add(m_pRuntimePool);
                if (data.m_nCurRepeatCount <= 0 || m_pAwardData.CheckWordEntryEffect(data))
                    continue;
                if (RougeConditionCheck.UnlockCheck(data, Rouge.m_pPool))
                    m_pAwardData.AddWordEntry(data, true, false);
            }
        }

        public Dictionary<int, List<WordEntryData>> GetRougeSchemeData()
        {
            return m_pAwardData.m_szAllAwardList;
        }

        /// <summary>A word of this store level for the run's store; it stays reserved until bought or the store closes.</summary>
        public WordEntryData DrawStoreWord(int level, List<WordEntryData> szExclude)
        {
            return m_pAwardData.GetWordEntryByLevel(level, szExclude);
        }

        /// <summary>
        /// Opens an offer of the draw's words (or the saved ones when a save restores the offer).
        /// Refused while another offer is open or when nothing can be drawn.
        /// </summary>
        public bool OpenAwardUI(int drawId, Action<int> onSelected, List<WordEntryData> saveWords, int refreshTimes = 0, int drawWordEntryId = 0)
        {
            if (m_szOffer.Count > 0)
                return false;
            if (!DRCPNDrawWordEntry.m_szDict.TryGetValue(drawId, out var cfg))
                return false;

            List<WordEntryData> words;
            if (saveWords != null)
            {
                words = new List<WordEntryData>();
                foreach (var save in saveWords)
                {
                    var data = Rouge.GetWordEntryData(save.m_nWordEntryId);
                    data.UpdateReservedCount(1);
                    words.Add(data);
                }
            }
            else
            {
                words = m_pAwardData.GetWordEntry(cfg.m_nCount, (int)cfg.m_nType, null, false, cfg.m_nWeightLvNum, cfg.m_szQuaRandom);
            }
            if (words.Count == 0)
                return false;

            m_nDrawId = drawId;
            m_szOffer.AddRange(words);
            m_pOnSelected = onSelected;
            SpawnOfferEntity();
            return true;
        }

        void SpawnOfferEntity()
        {
            if (m_pOwner.m_GamePlay?.m_room == null || m_pOwner.playerNetworkEntity == null)
                return;
            var go = EntityManager.Instantiate("OpenRouge", "OpenRouge", m_pOwner.gameObject.scene);
            m_pOfferEntity = go.GetComponent<OpenRougeNetworkEntity>();
            m_pOfferEntity.OnInitialize(m_nDrawId, new List<WordEntryData>(m_szOffer), m_pOwner);
            NetworkServer.Spawn(go, m_pOwner.playerNetworkEntity.connectionToClient);
        }

        /// <summary>Takes one word of the open offer; false when it is not offered.</summary>
        public bool OnSelectWord(int wordEntryId)
        {
            var chosen = m_szOffer.Find(w => w.m_nWordEntryId == wordEntryId);
            if (chosen == null)
                return false;
            TakeWord(chosen);
            CloseOffer(wordEntryId);
            return true;
        }

        /// <summary>Takes every word of the open offer.</summary>
        public bool OnSelectAllWord()
        {
            if (m_szOffer.Count == 0)
                return false;
            foreach (var word in m_szOffer)
                TakeWord(word);
            CloseOffer(0);
            return true;
        }

        void TakeWord(WordEntryData word)
        {
            Rouge.AddWord(word.m_nWordEntryId, m_pOwner.m_pData, 0, true, true, false);
            word.UpdateReservedCount(-1);
            m_pAwardData.RemoveWordEntry(word);
        }

        void CloseOffer(int wordEntryId)
        {
            // The words not taken go back to the pool (select-all took them all).
            if (wordEntryId != 0)
            {
                foreach (var word in m_szOffer)
                {
                    if (word.m_nWordEntryId != wordEntryId)
                        word.UpdateReservedCount(-1);
                }
            }
            m_szOffer.Clear();
            RefreshPool();
            if (m_pOfferEntity != null)
            {
                NetworkServer.Destroy(m_pOfferEntity.gameObject);
                m_pOfferEntity = null;
            }
            var onSelected = m_pOnSelected;
            m_pOnSelected = null;
            onSelected?.Invoke(wordEntryId);
        }

        /// <summary>Leaving the floor drops an offer that was not answered.</summary>
        public void EnterToNextFA()
        {
            if (m_szOffer.Count == 0)
                return;
            foreach (var word in m_szOffer)
                word.UpdateReservedCount(-1);
            m_szOffer.Clear();
            m_pOnSelected = null;
            if (m_pOfferEntity != null)
            {
                NetworkServer.Destroy(m_pOfferEntity.gameObject);
                m_pOfferEntity = null;
            }
        }

        /// <summary>A word restored from a save or bought: in effect, one use fewer in the pool.</summary>
        public void OnAddWord(int wordEntryId)
        {
            if (!Rouge.AddWord(wordEntryId, m_pOwner.m_pData, 0, false, false, false))
                return;
            m_pAwardData.RemoveWordEntry(Rouge.GetWordEntryData(wordEntryId));
            RefreshPool();
        }

        /// <summary>The locked words a weapon carries, in effect while the weapon is active.</summary>
        public void OnAddWord(int[] wordEntryIds, PartnerData partData, int nFrom, int weaponId)
        {
            foreach (var id in wordEntryIds)
                Rouge.AddWord(id, partData, nFrom, false, false, false, new RougeComParmData { m_mFormType = 1, m_FromUiD = weaponId });
        }

        public void OnDeleteWord(int[] wordEntryIds, PartnerData partData, int nFrom, int weaponId)
        {
            foreach (var id in wordEntryIds)
                Rouge.DeleteWord(id, partData, true, weaponId);
        }
    }
}
