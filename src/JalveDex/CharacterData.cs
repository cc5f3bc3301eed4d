using System.Collections.Generic;

namespace JalveDex
{
    /// <summary>
    /// The data of a character (a partner or a monster): its extra skills (from weapons, words and
    /// buffs) on top of the unit's data.
    /// </summary>
    public partial class CharacterData : TargetableObjectData
    {
        /// <summary>Extra skills the character holds (weapons, words, buffs), by key.</summary>
        public Dictionary<SkillKey, SkillFromType> m_szSkillListData = new Dictionary<SkillKey, SkillFromType>();

        public CharacterData()
        {
        }

        public CharacterData(int id) : base(id)
        {
        }

        public CharacterData(int id, int typeId) : base(id, typeId)
        {
        }

        /// <summary>Every skill the character has, by key.</summary>
        public Dictionary<SkillKey, SkillBase> GetAllSkillID() => skillEffectDict;

        #region Skills

        /// <summary>
        /// Gives the character extra skills (from a weapon, a word or a buff) through its skill
        /// controller, each keyed by the source's unique id.
        /// </summary>
        public void OnAddExtraSkill(List<int> szSkillId, int nFromId, SkillFromType eFromType, object pOwner, int nParam1, int nParam2, object pExtra, int nParam3, RougeComParmData parm)
        {
            SkillController skillCon = (m_pTargetableObj as Character)?.m_pSkillCon;
            if (skillCon == null) return;
            int uniqueId = parm?.m_FromUiD ?? nFromId;
            foreach (int skillId in szSkillId)
            {
                if (skillId <= 0) continue;
                var key = new SkillKey(skillId, uniqueId);
                if (m_szSkillListData.ContainsKey(key)) continue;
                if (skillCon.AddSkill(skillId, uniqueId, eFromType) != null) m_szSkillListData[key] = eFromType;
            }
        }

        public void OnDeleteExtraSkill(List<int> szSkillId, int nFromId, SkillFromType eFromType, int nUniqueID)
        {
            SkillController skillCon = (m_pTargetableObj as Character)?.m_pSkillCon;
            foreach (int skillId in szSkillId)
            {
                var key = new SkillKey(skillId, nUniqueID);
                if (!m_szSkillListData.Remove(key)) continue;
                skillCon?.RemoveSkill(key);
            }
        }

        /// <summary>The character's skills of one kind (big, small, ...).</summary>
        public List<CPSkillInfo> GetSkillInfoByType(SkillFromType eFromType)
        {
            var list = new List<CPSkillInfo>();
            SkillController skillCon = (m_pTargetableObj as Character)?.m_pSkillCon;
            if (skillCon == null) return list;
            foreach (var pair in m_szSkillListData)
            {
                if (pair.Value == eFromType && skillCon.skillsDict.TryGetValue(pair.Key, out CPSkillInfo info)) list.Add(info);
            }
            CPSkillInfo main = skillCon.GetSkillInfo(eFromType);
            if (main != null && !list.Contains(main)) list.Add(main);
            return list;
        }

        /// <summary>
        /// A reconnecting player's skills: the room's clock stood still while the player was away,
        /// so each cool-down and charge goes to the new connection as it stands.
        /// </summary>
        public void RefreshSkillTime()
        {
            SkillController skillCon = (m_pTargetableObj as Character)?.m_pSkillCon;
            SkillControllerNetworkEntity net = (m_pTargetableObj as Character)?.skillControllerNetwork;
            if (skillCon == null || net == null || gamePlay == null) return;
            float now = gamePlay.m_time * 1000f;
            foreach (var pair in skillCon.skillsDict)
            {
                CPSkillInfo info = pair.Value;
                float left = System.Math.Max(0, info.m_pCDData.m_nBeginTime - now);
                net.TargetRefreshSkillCD(pair.Key, left, info.m_pChargData?.m_nChargCount ?? 0, info.m_pChargData?.GetFristChargTimeLong() ?? 0);
            }
        }

        #endregion
    }
}
