using System.Collections.Generic;
using RougeSkill;

namespace JalveDex
{
    /// <summary>
    /// The mystery chests of one player, one a chest NPC: opening rolls the chest's group and the word
    /// it holds; a reroll draws again while the rule allows.
    /// </summary>
    public class MChestMgr
    {
        readonly Partner m_pPartner;
        readonly Dictionary<int, SyncMChestData> m_szChest = new Dictionary<int, SyncMChestData>();
        int m_nMaxRefreshTimes;

        public MChestMgr(Partner partner)
        {
            m_pPartner = partner;
        }

        /// <summary>The chest of this NPC, rolled on its first opening; null for an unknown rule.</summary>
        public SyncMChestData GetMChestData(int ruleId, int chapter, int npcId)
        {
            var rule = DRCPNMChestRule.GetConfig(ruleId);
            if (rule == null)
                return null;
            m_nMaxRefreshTimes = rule.m_nRefreshTimes;
            if (m_szChest.TryGetValue(npcId, out var data) && data.m_ruleId == ruleId)
            {
                data.m_times++;
                return data;
            }
            data = new SyncMChestData { pRule = rule };
            data.m_ruleId = ruleId;
            data.m_npcId = npcId;
            data.m_nChapter = chapter;
            data.m_canRefreshTimes = rule.m_nRefreshTimes;
            data.m_times = 1;
            Roll(data);
            m_szChest[npcId] = data;
            return data;
        }

        /// <summary>Rerolls the chest of this NPC; false (with the chest as it is) when no reroll is left.</summary>
        public bool RefreshChest(int chapter, int npcId, out SyncMChestData data)
        {
            if (!m_szChest.TryGetValue(npcId, out data) || data.m_canRefreshTimes <= 0)
                return false;
            data.m_canRefreshTimes--;
            data.m_nChapter = chapter;
            Roll(data);
            return true;
        }

        public int GetMaxRefreshTimes() => m_nMaxRefreshTimes;

        void Roll(SyncMChestData data)
        {
            data.m_chestGroupId = RollPair(data.pRule.m_szGroup);
            var group = DRCPNMChestGroup.GetConfig(data.m_chestGroupId);
            data.m_buyWordEntity = group == null ? 0 : RollPair(group.m_szWordEntry);
        }

        /// <summary>Picks an id from id, weight pairs; 0 when none has weight.</summary>
        static int RollPair(int[] pairs)
        {
            int total = 0;
            for (int i = 0; i + 1 < pairs.Length; i += 2)
                total += pairs[i + 1];
            if (total <= 0)
                return 0;
            int roll = UnityEngine.Random.Range(0, total);
            for (int i = 0; i + 1 < pairs.Length; i += 2)
            {
                roll -= pairs[i + 1];
                if (roll < 0)
                    return pairs[i];
            }
            return 0;
        }
    }
}
