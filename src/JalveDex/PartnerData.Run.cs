using System.Collections.Generic;
using System.Linq;
using JalveDex.Buff;

namespace JalveDex
{
    /// <summary>
    /// A partner's weapons by slot and the run's changes to them: launcher bonuses its words give,
    /// hit skills buffs add, the shoot and destroy skills buffs swap in.
    /// </summary>
    public partial class PartnerData
    {
        public Dictionary<int, WeaponItemData> weaponDic = new Dictionary<int, WeaponItemData>();
        public WeaponLibraryMgr weaponLibraryMgr = new WeaponLibraryMgr();

        public Dictionary<WeaponBuffKey, int> shootScatter = new Dictionary<WeaponBuffKey, int>();
        public Dictionary<WeaponBuffKey, int> shootExtraTimes = new Dictionary<WeaponBuffKey, int>();
        public Dictionary<WeaponBuffKey, int> shootTimes = new Dictionary<WeaponBuffKey, int>();
        public Dictionary<WeaponBuffKey, int> shootSpeed = new Dictionary<WeaponBuffKey, int>();

        /// <summary>Hit skills buffs added, by the weapon (unique id) they ride on.</summary>
        private readonly Dictionary<int, List<int>> m_szHitSkill = new Dictionary<int, List<int>>();
        /// <summary>The weapon attributes now added (RefreshEquippedWeaponAttrs).</summary>
        private int[] m_szEquippedWeaponAttr;
        private const string EquipWeaponAttrTag = "EquipWeapon";

        #region Weapons

        public bool WeaponPosValid(int nPos) => weaponDic.TryGetValue(nPos, out WeaponItemData data) && data != null;

        /// <summary>The slot holding the weapon, -1 when it is not held.</summary>
        public int GetWeaponPosition(WeaponItemData itemData)
        {
            foreach (var pair in weaponDic)
            {
                if (pair.Value == itemData) return pair.Key;
            }
            return -1;
        }

        /// <summary>Puts a weapon in a slot; with bSync its synced slot follows.</summary>
        public void SetWeaponAtPosition(int nPos, WeaponItemData itemData, bool bSync)
        {
            weaponDic[nPos] = itemData;
            if (!bSync || pPartner?.partnerNetworkEntityUp == null) return;
            SyncWeaponData slot = pPartner.partnerNetworkEntityUp.GetWeaponSyncDataByPos(nPos);
            if (slot == null) return;
            slot.m_weaponItemData = itemData;
            slot.MarkItemChanged();
        }

        /// <summary>The weapon in the slot that is not the main one.</summary>
        public WeaponItemData GetSecWeapon()
        {
            PartnerNetworkEntityUp up = pPartner?.partnerNetworkEntityUp;
            if (up == null) return null;
            return weaponDic.TryGetValue(up.GetSecWeaponPos(), out WeaponItemData data) ? data : null;
        }

        /// <summary>Takes the weapon in hand's attributes off (before its level changes).</summary>
        public void RemoveEquippedWeaponAttrs()
        {
            if (m_szEquippedWeaponAttr == null) return;
            m_pAttr.SubTempAttrs(m_szEquippedWeaponAttr, EquipWeaponAttrTag);
            m_szEquippedWeaponAttr = null;
        }

        /// <summary>Adds the weapon in hand's attributes, each raised by its enhance level.</summary>
        public void RefreshEquippedWeaponAttrs()
        {
            RemoveEquippedWeaponAttrs();
            WeaponItemData weapon = pPartner?.m_pPlayerWeapon?.m_curUseWeapon;
            int[] attrs = weapon?.weaponXml?.m_szWeaponAttr;
            if (attrs == null || attrs.Length < 2) return;
            int[] applied = (int[])attrs.Clone();
            for (int i = 1; i < applied.Length; i += 2)
            {
                applied[i] = applied[i] * (100 + weapon.enHanCementLevel * 10) / 100;
            }
            m_pAttr.AddTempAttrs(applied, EquipWeaponAttrTag);
            m_szEquippedWeaponAttr = applied;
        }

        #endregion

        #region Launcher bonuses

        public int GetShootSpeed(int nLauncherId, int nSourceUniqueID) => Get(shootSpeed, nLauncherId, nSourceUniqueID);

        public int GetShootTimes(int nLauncherId, int nSourceUniqueID) => Get(shootTimes, nLauncherId, nSourceUniqueID);

        private static int Get(Dictionary<WeaponBuffKey, int> dict, int nLauncherId, int nSourceUniqueID)
        {
            return dict.TryGetValue(new WeaponBuffKey(nLauncherId, nSourceUniqueID), out int value) ? value : 0;
        }

        #endregion

        #region Weapon skills

        /// <summary>A hit skill for the weapon (unique id), up to maxCount of it.</summary>
        public void AddHitSkill(int nSkillId, int nMaxCount, int nSourceUniqueID)
        {
            if (!m_szHitSkill.TryGetValue(nSourceUniqueID, out List<int> list))
            {
                m_szHitSkill[nSourceUniqueID] = list = new List<int>();
            }
            if (nMaxCount <= 0 || list.Count(id => id == nSkillId) < nMaxCount)
            {
                list.Add(nSkillId);
            }
        }

        public void RemoveHitSkill(int nSkillId, int nMaxCount, int nSourceUniqueID)
        {
            if (m_szHitSkill.TryGetValue(nSourceUniqueID, out List<int> list)) list.Remove(nSkillId);
        }

        public List<int> GetHitSkills(int nWeaponId, int nSourceUniqueID)
        {
            return m_szHitSkill.TryGetValue(nSourceUniqueID, out List<int> list) ? new List<int>(list) : new List<int>();
        }

        /// <summary>The shoot skill a buff swapped in for the weapon kind (0: the weapon's own).</summary>
        public int GetShootSkill(int nWeaponId, int nSourceUniqueID) => GetSwappedSkill(StateType.ChangeWeaponShootSkill, nWeaponId);

        /// <summary>The destroy skill a buff swapped in for the weapon kind (0: the weapon's own).</summary>
        public int GetDestroySkill(int nWeaponId, int nSourceUniqueID) => GetSwappedSkill(StateType.ChangeWeaponDestroySkill, nWeaponId);

        /// <summary>The base word a change made for the weapon kind (0: the weapon's own).</summary>
        public int GetWeaponRougeId(int nWeaponId, int nSourceUniqueID) => GetSwappedSkill(StateType.ChangeWeaponSkill, nWeaponId);

        /// <summary>The latest entry [weapon kind, id] of the state for this weapon kind.</summary>
        private int GetSwappedSkill(int nState, int nWeaponId)
        {
            List<int[]> entries = StateHelper.GetEntries(this, nState);
            if (entries == null) return 0;
            for (int i = entries.Count - 1; i >= 0; i--)
            {
                int[] entry = entries[i];
                if (entry.Length >= 2 && entry[0] == nWeaponId) return entry[1];
            }
            return 0;
        }

        #endregion
    }
}
