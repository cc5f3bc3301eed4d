using System.Collections.Generic;

namespace JalveDex
{
    /// <summary>
    /// The run-wide effects the player's words add up to (WordEntry.m_szComEff pairs: effect id, value):
    /// cheaper or stronger smith work, more mystery chests, heavier orange weapon words, health packs.
    /// </summary>
    public class WordEntryComEffMgr
    {
        public const int EFF_SMITH_COST_PER = 101;       // % off the smith's enhance cost
        public const int EFF_SMITH_EXTRA_LEVEL = 102;    // extra levels an enhance gives
        public const int EFF_SMITH_EXTRA_TIMES = 103;    // extra enhances a smith allows
        public const int EFF_ORANGE_LEXICON_PER = 104;   // % more weight for orange weapon word plans
        public const int EFF_HPPACK_FULL_PICK = 105;     // >0: health packs can be picked at full health
        public const int EFF_MCHEST_EXTRA = 106;         // extra mystery chests (param: chapter)
        public const int EFF_HPPACK_ARMOR_PER = 107;     // % of a health pack's heal turned into armour

        readonly Partner m_pPartner;
        readonly Dictionary<int, int> m_szValue = new Dictionary<int, int>();
        readonly Dictionary<int, int> m_szMChestExtra = new Dictionary<int, int>();
        int m_nSelectAllSourceCount;

        public WordEntryComEffMgr(Partner partner)
        {
            m_pPartner = partner;
        }

        public int GetValue(int effId) => m_szValue.GetValueOrDefault(effId);

        /// <summary>Adds value to an effect; -1 clears it (a new level resets the per-level effects).</summary>
        public void OnChangeValue(int effId, int value, int param1, int param2)
        {
            if (value == -1)
            {
                m_szValue.Remove(effId);
                if (effId == EFF_MCHEST_EXTRA)
                    m_szMChestExtra.Clear();
                return;
            }
            m_szValue[effId] = GetValue(effId) + value;
            if (effId == EFF_MCHEST_EXTRA)
                m_szMChestExtra[param1] = m_szMChestExtra.GetValueOrDefault(param1) + value;
        }

        /// <summary>Takes back what a word added to an effect.</summary>
        public void RemoveValue(int effId, int value)
        {
            m_szValue[effId] = GetValue(effId) - value;
        }

        public int GetSmithEnhanceCost(int baseCost)
        {
            int per = System.Math.Clamp(GetValue(EFF_SMITH_COST_PER), 0, 100);
            return baseCost * (100 - per) / 100;
        }

        public int GetSmithEnhanceExtraLevel() => GetValue(EFF_SMITH_EXTRA_LEVEL);

        public int GetSmithEnhanceExtraTimes() => GetValue(EFF_SMITH_EXTRA_TIMES);

        public int ApplyWeaponOrangeLexiconWeight(int baseWeight)
        {
            return baseWeight * (100 + GetValue(EFF_ORANGE_LEXICON_PER)) / 100;
        }

        public bool CanPickHpPackWhenFull() => GetValue(EFF_HPPACK_FULL_PICK) > 0;

        /// <summary>Chapter to extra mystery chests.</summary>
        public Dictionary<int, int> GetMChestChapterExtraCount() => m_szMChestExtra;

        /// <summary>Turns part of a health pack's heal into armour, up to the armour cap.</summary>
        public void ApplyHpPackArmorConvert(long hpValue, int fromId)
        {
            int per = GetValue(EFF_HPPACK_ARMOR_PER);
            var attr = m_pPartner?.m_pData?.m_pAttr;
            if (per <= 0 || attr == null)
                return;
            long armor = attr.m_nArmor + hpValue * per / 100;
            attr.m_nArmor = armor > attr.m_nMaxArmor ? attr.m_nMaxArmor : armor;
        }

        /// <summary>The effects as pairs (id, value) for the save.</summary>
        public List<int> GetSaveRougeComEffIndex()
        {
            var list = new List<int>();
            foreach (var pair in m_szValue)
            {
                list.Add(pair.Key);
                list.Add(pair.Value);
            }
            return list;
        }

        public int GetSaveRougeSelectAllSourceCount() => m_nSelectAllSourceCount;

        public void OnSelectAllSource() => m_nSelectAllSourceCount++;

        public void LoadRougeComEffIndex(List<int> comEffIndex, int selectAllSourceCount)
        {
            m_szValue.Clear();
            if (comEffIndex != null)
            {
                for (int i = 0; i + 1 < comEffIndex.Count; i += 2)
                    m_szValue[comEffIndex[i]] = comEffIndex[i + 1];
            }
            m_nSelectAllSourceCount = selectAllSourceCount;
        }
    }
}
