using System.Collections.Generic;
using GHGameKit;
using RougeSkill;

namespace JalveDex
{
    /// <summary>
    /// The words in effect on one player. A word takes effect by giving its owner the word's
    /// attributes; taking the last copy away takes them back. Each source (a weapon, a pick) holds its
    /// own copy, so a weapon's words leave with the weapon.
    /// </summary>
    public class RougeMgr
    {
        public static bool m_bDebug = false;

        readonly PartnerData m_pData;
        /// <summary>The owner's words, shared with its RougeSkillMgr's draws.</summary>
        public readonly RougeObjectPool m_pPool = new RougeObjectPool();
        /// <summary>Word id to the sources holding it (0: picked by the player).</summary>
        readonly Dictionary<int, List<int>> m_szWordSources = new Dictionary<int, List<int>>();
        readonly List<int> m_szLiuPaiGet = new List<int>();

        public RougeMgr(PartnerData pData)
        {
            m_pData = pData;
            m_pPool.OnInitialize(pData?.m_pTargetableObj as Character);
        }

        public static void OnDebug(string msg)
        {
            if (m_bDebug)
                GHLog.Warning(msg);
        }

        public WordEntryData GetWordEntryData(int wordId)
        {
            var data = m_pPool.GetWordEntryData(wordId);
            if (data == null || data.m_nWordEntryId == 0)
            {
                data = m_pPool.SpawnWordEntry(wordId);
                data.SetWordEntryId(wordId);
            }
            return data;
        }

        /// <summary>Puts a word in effect for one source; returns false for an unknown word.</summary>
        public bool AddWord(int wordId, PartnerData partData, int nFrom, bool bSave, bool bNotice, bool bFromDiscard, RougeComParmData parm = null)
        {
            if (DRCPNWordEntry.GetConfig(wordId) == null)
            {
                OnDebug($"AddWord: unknown word {wordId}");
                return false;
            }
            var data = GetWordEntryData(wordId);
            int source = parm != null && parm.m_mFormType == 1 ? parm.m_FromUiD : 0;
            if (!m_szWordSources.TryGetValue(wordId, out var sources))
                m_szWordSources[wordId] = sources = new List<int>();
            sources.Add(source);
            data.m_nEffectiveNum++;
            data.m_bFromDiscardDrop = bFromDiscard;
            if (data.m_nliupaiId > 0 && !m_szLiuPaiGet.Contains(data.m_nliupaiId))
                m_szLiuPaiGet.Add(data.m_nliupaiId);
            ApplyAttr(partData ?? m_pData, data, 1);
            ApplyComEff(partData ?? m_pData, data, 1);
            return true;
        }

        /// <summary>Takes one copy of the word held by this source (uniqueId 0: a picked copy) out of effect.</summary>
        public bool DeleteWord(int wordId, PartnerData partData, bool bFromWeapon, int uniqueId)
        {
            if (!m_szWordSources.TryGetValue(wordId, out var sources))
                return false;
            int source = bFromWeapon ? uniqueId : 0;
            if (!sources.Remove(source))
                return false;
            if (sources.Count == 0)
                m_szWordSources.Remove(wordId);
            var data = GetWordEntryData(wordId);
            data.m_nEffectiveNum--;
            ApplyAttr(partData ?? m_pData, data, -1);
            ApplyComEff(partData ?? m_pData, data, -1);
            return true;
        }

        void ApplyAttr(PartnerData partData, WordEntryData data, int sign)
        {
            var attrs = data.m_pWordEntryCfg?.m_szAttr;
            if (attrs == null || attrs.Length < 2 || partData?.m_pAttr == null)
                return;
            var change = new int[attrs.Length];
            for (int i = 0; i + 1 < attrs.Length; i += 2)
            {
                change[i] = attrs[i];
                change[i + 1] = attrs[i + 1] * sign;
            }
            partData.m_pAttr.AddTempAttrs(change, "Rouge" + data.m_nWordEntryId);
        }

        void ApplyComEff(PartnerData partData, WordEntryData data, int sign)
        {
            var effs = data.m_pWordEntryCfg?.m_szComEff;
            var mgr = partData?.pPartner?.m_wordEntryComEffMgr;
            if (effs == null || mgr == null)
                return;
            for (int i = 0; i + 1 < effs.Length; i += 2)
            {
                if (sign > 0)
                    mgr.OnChangeValue(effs[i], effs[i + 1], 0, 0);
                else
                    mgr.RemoveValue(effs[i], effs[i + 1]);
            }
        }

        public bool HasWord(int wordId) => m_szWordSources.ContainsKey(wordId);

        /// <summary>The words in effect, one entry a word.</summary>
        public List<WordEntryData> GetAllEffectiveList()
        {
            var list = new List<WordEntryData>();
            foreach (var wordId in m_szWordSources.Keys)
                list.Add(GetWordEntryData(wordId));
            return list;
        }

        public List<int> GetLiuPaiGetInfo() => m_szLiuPaiGet;
    }
}
