using System.Collections.Generic;
using Mirror;
using RougeSkill;
using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// The drops lying in the run for one player: dropping by a drop config or by item, picking one or
    /// all (money goes to the run money, words take effect, a weapon goes to a slot), the weapon choice
    /// of a weapon-select NPC, and restoring drops from a save.
    /// </summary>
    public class DropItemMgr
    {
        readonly Partner m_pPartner;
        public Dictionary<uint, DropItemData> m_dropItems = new Dictionary<uint, DropItemData>();
        readonly Dictionary<uint, MapItemNetworkEntity> m_szMapEntity = new Dictionary<uint, MapItemNetworkEntity>();
        /// <summary>Common items picked in the run: item id to count.</summary>
        public Dictionary<int, int> m_szPickedItems = new Dictionary<int, int>();

        public DropItemMgr(Partner partner)
        {
            m_pPartner = partner;
        }

        DropItemHelper m_pHelper;

        /// <summary>The room's drop helper; a player outside a room rolls with its own.</summary>
        DropItemHelper Helper => m_pPartner.m_GamePlay?.m_dropItemHelper ?? (m_pHelper ??= new DropItemHelper(m_pPartner.m_GamePlay));

        public List<int[]> GetItemByDropCfg(int nDropId, int nExitDropIndex, List<int> szUnLockID, DropItemHelper.Reason nReason)
        {
            return Helper.GetDropItems(nDropId, nExitDropIndex, szUnLockID, nReason, m_pPartner.m_pData.m_nCfgID);
        }

        public List<DropItemData> DroppedItems(int nDropId, Vector3 pos, int nExitDropIndex, DropItemHelper.Reason nReason)
        {
            return DroppedItems(nDropId, pos, Vector3.forward, nExitDropIndex, nReason);
        }

        /// <summary>
        /// Rolls the drop config and lays each item around pos; each rolled entry is (drop unique id,
        /// item id, count[, delay]).
        /// </summary>
        public List<DropItemData> DroppedItems(int nDropId, Vector3 pos, Vector3 dir, int nExitDropIndex, DropItemHelper.Reason nReason)
        {
            var result = new List<DropItemData>();
            foreach (var item in GetItemByDropCfg(nDropId, nExitDropIndex, new List<int>(), nReason))
            {
                var data = CreateDropItemData(item[1], item[2]);
                if (data == null)
                    continue;
                data.m_nDropId = item[0];
                data.m_nDelayTime = item.Length > 3 ? item[3] : 0;
                data.m_pCreatePos = pos;
                data.m_pMovePos = pos + dir.normalized * (0.5f * result.Count);
                AddDrop(data);
                result.Add(data);
            }
            return result;
        }

        public DropItemData DroppedByItem(int nItemId, int nDropCuid, int nCount, Vector3 pos, Vector3 rot, DropItemHelper.Reason nReason)
        {
            var data = CreateDropItemData(nItemId, nCount);
            if (data == null)
                return null;
            data.m_nDropId = nDropCuid;
            data.m_pCreatePos = pos;
            data.m_pMovePos = pos;
            data.m_nRot = (int)rot.y;
            AddDrop(data);
            return data;
        }

        /// <summary>A saved drop of an item row, back in the world.</summary>
        public void RestoreDroppedItem(DRCPNItem cfg, int nItemNum, Vector3 pos, int nRot, int nShowLevel, string detail)
        {
            DropItemData data = cfg != null ? CreateDropItemData(cfg.m_nItemID, nItemNum) : null;
            if (data != null) RestoreDroppedItem(data, nItemNum, pos, nRot, nShowLevel, detail);
        }

        public void RestoreDroppedItem(DropItemData data, int nItemNum, Vector3 pos, int nRot, int nShowLevel, string detail)
        {
            data.m_nItemNum = nItemNum;
            data.m_pCreatePos = pos;
            data.m_pMovePos = pos;
            data.m_nRot = nRot;
            data.m_nShowLevel = nShowLevel;
            data.m_bIsNew = false;
            data.m_bShowParabola = false;
            data.LoadDetail(detail);
            AddDrop(data);
        }

        /// <summary>The drop record of an item: a weapon, a word drop or a plain item.</summary>
        public DropItemData CreateDropItemData(int nItemId, int nCount)
        {
            var cfg = DRCPNItem.GetConfig(nItemId);
            if (cfg == null)
            {
                Debug.LogError($"DropItemMgr: unknown item {nItemId}");
                return null;
            }
            DropItemData data;
            if (cfg.m_nTypeC == DRCPNItem.WeaponTypeC && cfg.m_szAbility.Length > 0)
                data = new DropWeaponItemData { pWeaponData = WeaponMgr.CreateWeaponData(cfg.m_szAbility[0], 0, new List<int>(), nItemId) };
            else if (cfg.m_nType == (int)EItemType.EWordEntry)
                data = CreateFixedWordEntryDataWithoutPool(cfg);
            else
                data = new DropItemData();
            data.m_nItemId = nItemId;
            data.m_nItemNum = nCount;
            data.m_pItemCfg = cfg;
            return data;
        }

        /// <summary>A word drop holding the item's words (m_szAbility), made outside the draw pool.</summary>
        public DongTaiCiTiaoItemData CreateFixedWordEntryDataWithoutPool(DRCPNItem item)
        {
            var data = new DongTaiCiTiaoItemData { m_nItemId = item.m_nItemID, m_nItemNum = 1, m_pItemCfg = item };
            foreach (var wordId in item.m_szAbility)
                data.m_szWordEntryData.Add(new WordEntryData(wordId, m_pPartner));
            return data;
        }

        void AddDrop(DropItemData data)
        {
            m_dropItems[data.m_uid] = data;
            SpawnMapItem(data);
        }

        void SpawnMapItem(DropItemData data)
        {
            if (m_pPartner.m_GamePlay?.m_room == null)
                return;
            var go = EntityManager.Instantiate("MapItem", "MapItem_" + data.m_uid, m_pPartner.gameObject.scene);
            go.transform.position = data.m_pMovePos;
            var entity = go.GetComponent<MapItemNetworkEntity>();
            entity.OnInitialize(data, new MapItemData(data, Vector3.one, data.m_pItemCfg.DropEntityId));
            m_szMapEntity[data.m_uid] = entity;
            NetworkServer.Spawn(go);
        }

        void RemoveDrop(uint uid)
        {
            m_dropItems.Remove(uid);
            if (m_szMapEntity.Remove(uid, out var entity) && entity != null)
                NetworkServer.Destroy(entity.gameObject);
        }

        /// <summary>Picks one drop; false when it is not there.</summary>
        public bool PickItem(uint uid)
        {
            if (!m_dropItems.TryGetValue(uid, out var data))
                return false;
            RemoveDrop(uid);
            ApplyItem(data);
            return true;
        }

        /// <summary>Picks every drop; weapons only with bIncludeWeapon (they would replace the one in hand).</summary>
        public void PickAll(bool bIncludeWeapon)
        {
            foreach (var uid in new List<uint>(m_dropItems.Keys))
            {
                if (!bIncludeWeapon && m_dropItems[uid] is DropWeaponItemData)
                    continue;
                PickItem(uid);
            }
        }

        /// <summary>Gives an item straight to the player (a store buy).</summary>
        public void GiveItem(int nItemId, int nCount, DropItemHelper.Reason nReason)
        {
            var data = CreateDropItemData(nItemId, nCount);
            if (data != null)
                ApplyItem(data);
        }

        void ApplyItem(DropItemData data)
        {
            switch (data)
            {
                case DropWeaponItemData weapon:
                    PickDropWeapon(weapon.pWeaponData, 0, false);
                    break;
                case DongTaiCiTiaoItemData words:
                    foreach (var word in words.m_szWordEntryData)
                        m_pPartner.m_rougeSkillMgr.OnAddWord(word.m_nWordEntryId);
                    break;
                default:
                    if (data.m_pItemCfg.m_nType == (int)EItemType.EMoney)
                        m_pPartner.m_moneyMgr.Add_GameMoney(data.m_nItemId, data.m_nItemNum, "Pick");
                    else
                        m_szPickedItems[data.m_nItemId] = m_szPickedItems.GetValueOrDefault(data.m_nItemId) + data.m_nItemNum;
                    m_pPartner.m_playerData?.RecordPickItem(data.m_nItemId, data.m_nItemNum);
                    break;
            }
        }

        /// <summary>The weapons a weapon-select NPC offers; null for an unknown choice.</summary>
        public List<WeaponItemData> TryGetSelectWeapon(int nSelectId)
        {
            var cfg = DRCPNSelectWeapon.GetConfig(nSelectId);
            if (cfg == null)
                return null;
            var weaponMgr = new WeaponMgr(m_pPartner);
            var mode = m_pPartner.m_GamePlay?.m_game as FAUnitMode;
            var list = new List<WeaponItemData>();
            foreach (var weaponId in cfg.m_szWeaponId)
            {
                var data = weaponMgr.CreateWeaponData(m_pPartner, mode, weaponId);
                if (data != null)
                    list.Add(data);
            }
            return list;
        }

        /// <summary>
        /// Takes a weapon: into a free slot, or (when replacing or both are full) in place of the main
        /// weapon. A weapon that lands in the main slot is equipped.
        /// </summary>
        public void PickDropWeapon(WeaponItemData data, int itemUniqueId, bool isReplace)
        {
            if (data == null)
                return;
            var pData = m_pPartner.m_pData;
            var up = m_pPartner.partnerNetworkEntityUp;
            int mainPos = up != null ? up.mainWeaponPos : (int)WeaponPos.weaponOne;
            int pos = mainPos;
            if (!isReplace)
            {
                foreach (int slot in new[] { (int)WeaponPos.weaponOne, (int)WeaponPos.weaponTwo })
                {
                    if (!pData.weaponDic.TryGetValue(slot, out var held) || held == null)
                    {
                        pos = slot;
                        break;
                    }
                }
            }

            pData.weaponDic[pos] = data;
            if (data.leftClips < 0)
                data.SetLeftClips(data.weaponXml.MaxClips());
            var sync = up?.GetWeaponSyncDataByPos(pos);
            if (sync != null)
            {
                sync.m_weaponItemData = data;
                sync.m_clipSize = data.leftClips;
            }
            if (pos == mainPos)
                m_pPartner.m_pWeaponManager.EquipWeapon(data);
        }

        /// <summary>A drop that went to the weapon library leaves the ground.</summary>
        public void UpDateDropData(int nDropId)
        {
            foreach (var pair in new List<KeyValuePair<uint, DropItemData>>(m_dropItems))
            {
                if (pair.Value.m_nDropId == nDropId)
                    RemoveDrop(pair.Key);
            }
        }

        public void ClearAll()
        {
            foreach (var uid in new List<uint>(m_dropItems.Keys))
                RemoveDrop(uid);
        }
    }
}
