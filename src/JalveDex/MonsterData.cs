using System.Collections.Generic;
using JalveDex;
using UnityEngine;

namespace TrueSync
{
    /// <summary>
    /// A monster as it is built before it spawns: its rows, level, side, where it stands, its wave
    /// and team, the attribute additions of its wave, its blood-bar scaling and the items it drops on
    /// death.
    /// </summary>
    public class MonsterData : TargetableObjectData
    {
        public GamePlay gamePlay;
        public DRCPNMonster MonsterCfgData { get; private set; }
        public DRCPNAI MonsterAICfgData { get; set; }
        public MonsterCreateData_Base m_pCreateData;
        public SkillMonsterData m_pSkillMonsterData;
        public int m_nLevel;
        public int m_nShowLevel;
        public ForceType m_eForce;
        public int m_nRot;
        public int m_nGroupID;
        public int m_nSmallTeamID;
        public int m_nModuleID;
        public List<int> m_szPatrol;
        public int m_nLoadeDelay;
        public int m_nWordNum;
        public bool m_bFollowOwnerTarget;
        public bool m_bShowYanShengEff = true;
        public bool m_bAttrOK;
        public bool m_bDead;
        public int[] m_szAttrRadio = new int[0];
        public int[] evtExtraSkills = new int[0];
        public List<int[]> m_szDeathDropItem = new List<int[]>();
        float m_fHpGridRate = 1f;
        float m_fArmorGridRate = 1f;
        ushort m_nHpGrid = 0;
        ushort m_nArmorGrid = 0;
        bool m_bGridOverride;

        // Phase AI: the skills the current AI uses, and the phase controller the monster hosts.
        public int[] m_szSkill_ID_List = new int[0];
        public Dictionary<int, int> m_AIUseSkillDict = new Dictionary<int, int>();
        public List<int> m_szSkillIds = new List<int>();
        public MonsterAIPhaseCtrl m_phaseCtrl;
        public int m_nCurPhaseIndex;
        public DRCPNMonsterAttrInfo m_pMonsterAttrInfo { get; private set; }

        public MonsterData(int nId) : base(nId, 0)
        {
        }

        public void LoadData(int nMonsterID, int nLevel, ForceType eForce, MonsterCreateData_Base pCreateData, Vector3 pPos, int nRot, int nGroupID, int nSmallTeamID, List<int> szPatrol, int nModuleID)
        {
            MonsterCfgData = DRCPNMonster.GetConfig(nMonsterID);
            MonsterAICfgData = MonsterCfgData != null ? DRCPNAI.GetConfig(MonsterCfgData.m_nAIID) : null;
            m_pMonsterAttrInfo = MonsterCfgData != null && DRCPNMonsterAttrInfo.m_szDict.TryGetValue(MonsterCfgData.m_nAttrID, out var pAttrInfo) ? pAttrInfo : null;
            // The row's attributes over the defaults; HP and armor start full.
            AttrMap pAttrs = AttrManager.CreateDefAttr();
            for (int i = 0; m_pMonsterAttrInfo != null && i + 1 < m_pMonsterAttrInfo.m_szAttr.Length; i += 2)
                pAttrs[m_pMonsterAttrInfo.m_szAttr[i]] = m_pMonsterAttrInfo.m_szAttr[i + 1];
            m_pAttr.InitAttr(pAttrs);
            if (MonsterAICfgData != null)
            {
                m_szSkill_ID_List = MonsterAICfgData.m_szSkill_ID_List;
                m_AIUseSkillDict = MonsterAICfgData.m_AIUseSkillDict;
                OnInitSkillData(new List<int>(m_szSkill_ID_List), false);
            }
            m_nCfgID = nMonsterID;
            m_nLevel = nLevel;
            m_eForce = eForce;
            Forcetype = eForce;
            m_pCreateData = pCreateData ?? new MonsterCreateData_Base();
            Position = pPos;
            m_nRot = nRot;
            Rotation = Quaternion.Euler(0, nRot, 0);
            m_nGroupID = nGroupID;
            m_nSmallTeamID = nSmallTeamID;
            m_szPatrol = szPatrol;
            m_nModuleID = nModuleID;
        }

        /// <summary>
        /// The attribute additions ([id, value] pairs) of the monster's wave and mode, and the level
        /// shown to players (its own level when none is given).
        /// </summary>
        public void LoadAttrRadio(int[] szAttrRadio, int nShowLevel)
        {
            m_szAttrRadio = szAttrRadio ?? new int[0];
            m_nShowLevel = nShowLevel > 0 ? nShowLevel : m_nLevel;
        }

        public void SetShowYanShengEff(bool bShow)
        {
            m_bShowYanShengEff = bShow;
        }

        public void InitAttrOK()
        {
            if (m_pAttr != null)
            {
                for (int i = 0; i + 1 < m_szAttrRadio.Length; i += 2) m_pAttr.CoverAttrs(m_szAttrRadio[i], (long)m_szAttrRadio[i + 1]);
            }
            m_bAttrOK = true;
        }

        public void SetBloodBarGridRate(float fHpRate, float fArmorRate)
        {
            m_fHpGridRate = fHpRate;
            m_fArmorGridRate = fArmorRate;
        }

        public void GetBloodBarGridRate(out float fHpRate, out float fArmorRate)
        {
            fHpRate = m_fHpGridRate;
            fArmorRate = m_fArmorGridRate;
        }

        public void SetBloodBarGridOverride(ushort nHpGrid, ushort nArmorGrid)
        {
            m_nHpGrid = nHpGrid;
            m_nArmorGrid = nArmorGrid;
            m_bGridOverride = true;
        }

        /// <summary>
        /// The blood-bar segments: the override when set, otherwise 5 per bar scaled by the rate.
        /// </summary>
        public void GetBloodBarGrid(out ushort nHpGrid, out ushort nArmorGrid)
        {
            if (m_bGridOverride)
            {
                nHpGrid = m_nHpGrid;
                nArmorGrid = m_nArmorGrid;
                return;
            }
            nHpGrid = (ushort)Mathf.Clamp(Mathf.CeilToInt(5 * m_fHpGridRate), 1, 20);
            nArmorGrid = (ushort)Mathf.Clamp(Mathf.CeilToInt(5 * m_fArmorGridRate), 0, 20);
        }

        public int GetAiID()
        {
            return MonsterCfgData?.m_nAIID ?? 0;
        }

        /// <summary>
        /// The AIs of the monster's phases; empty when it has a single AI.
        /// </summary>
        public int[] GetPhaseAIList()
        {
            return MonsterCfgData?.m_szPhaseAIList;
        }

        public void SetCurrentPhaseIndex(int nIndex)
        {
            m_nCurPhaseIndex = nIndex;
        }

        public void RemovOldSkillBase()
        {
            foreach (int nId in m_szSkillIds) (m_pTargetableObj as Character)?.m_pSkillCon.RemoveSkill(nId);
            m_szSkillIds.Clear();
        }

        /// <summary>
        /// The skills the monster may cast (on its skill controller once it is built); bAdd keeps the ones it has.
        /// </summary>
        public void OnInitSkillData(List<int> szSkillIds, bool bAdd)
        {
            if (!bAdd) m_szSkillIds.Clear();
            foreach (int nId in szSkillIds) if (!m_szSkillIds.Contains(nId)) m_szSkillIds.Add(nId);
            foreach (int nId in m_szSkillIds) (m_pTargetableObj as Character)?.m_pSkillCon.AddSkill(nId);
        }

        /// <summary>
        /// An item dropped on death: [drop uid, item id, count(, show config)].
        /// </summary>
        public void AddDeathDropItem(int[] szItem)
        {
            m_szDeathDropItem.Add(szItem);
        }
    }
}
