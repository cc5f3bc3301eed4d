/*
 * Holds one run's save state for a game room and moves it in both directions. The constructor
 * parses a JSON save into saveData, but only when the room's mode is FAUnitMode. OnLoadPartnerData
 * then pushes that state onto the partner. UpdateWaitSaveData captures the live partner, mode and
 * NPCs into a fresh waitSaveData, and SaveToJson turns that pending object into an indented JSON
 * document. Battle settlement state travels as Base64-encoded protobuf messages stored inside
 * SaveData. Many maps are flattened into int lists of (key, value) pairs, and loading reads them
 * back pairwise.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using GHGameKit;
using Google.Protobuf;
using Mirror;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TrueSync;
using UnityEngine;
using UnityEngine.Events;
using JalveDex;

/// <summary>
/// 玩家存档数据保存操作
/// </summary>
public class SaveDataManager
{
    /// <summary>
    /// SaveToJson strips ".json" from this name to fill m_sClass, so "SaveData.json" becomes
    /// "SaveData". GetFilePath combines the full name with the design folder.
    /// </summary>
    private static string sJFileName = "SaveData.json";
    /// <summary>
    /// Filled by LoadSaveData and kept afterwards. Only the entry under key 0 is ever read into
    /// saveData.
    /// </summary>
    private Dictionary<int, SaveData> m_szDict;



    /// <summary>
    /// 存档数据
    /// </summary>
    public SaveData saveData { get; private set; }

    /// <summary>
    /// 是否使用存档数据
    /// </summary>
    public bool useSaveData { get; private set; } = false;

    /// <summary>
    /// The room's gameplay object. It supplies the game mode, the partner, the room time in
    /// seconds, and the per-uid settlement and collection maps that the snapshot restore
    /// overwrites.
    /// </summary>
    public GamePlay m_gamePlay;

    /// <summary>
    /// 等待存档数据
    /// </summary>
    public SaveData waitSaveData;

    /// <summary>
    /// Unless the mode is FAUnitMode and the json is non-empty, saveData stays null and useSaveData
    /// keeps its false initializer, so every lookup below returns its empty result.
    /// </summary>
    public SaveDataManager(GamePlay gameplay, string json)
    {
        m_gamePlay = gameplay;
        // The room's mode as GamePlay picks it (a dungeon level has no Scene row); a level with none loads no save.
        GameMode gameMode = GamePlay.GetGameMode(gameplay.m_room.roomData);
        //如果游戏模式为FA模式则加载存档数据，其他模式无存档数据
        if (gameMode == GameMode.FAUnitMode)
        {
            // An empty string is treated as "no save" rather than being passed to the parser.
            if (!string.IsNullOrEmpty(json))
            {
                LoadSaveData(json);
            }
        }
    }

    /// <summary>
    /// 清空存档文件
    /// </summary>
    public void ClearSaveData()
    {
        // saveData becomes an empty object rather than null. Because useSaveData is false,
        // GetFaElement and GetSaveNpcInfo return null and GetSaveBoosNum returns 0 instead of
        // reading it.
        saveData = new SaveData();
        useSaveData = false;
    }
    /// <summary>
    /// Until UpdateWaitSaveData runs again, SaveToJson returns an empty string.
    /// </summary>
    public void ClearWaitSaveData()
    {
        waitSaveData = null;
    }

    /// <summary>
    /// 500体力开局失败后，本局已经产生的奖励都不允许续档结算。
    /// </summary>
    public void DisableRewardDataAfterEnergyPreCostFailure()
    {
        // Both the loaded save and the pending save are stripped, so neither a later
        // OnLoadPartnerData nor a later SaveToJson can carry the rewards forward.
        DisableRewardData(saveData);
        // When both fields point at the same object, it is processed only once. A second pass
        // would only re-decode the snapshots it has just rewritten.
        if (waitSaveData != saveData) DisableRewardData(waitSaveData);
    }

    /// <summary>
    /// A null target does nothing. Otherwise the method turns reward mode off, resets the multiple
    /// to 1 and empties the held items. It keeps only drops whose item config type is 8 or 5, and
    /// rewrites both settlement snapshots so they carry no rewards.
    /// </summary>
    private void DisableRewardData(SaveData target)
    {
        if (target == null) return;
        target.isRewardMode = false;
        target.rewardMultiple = 1;
        target.szItemData = Array.Empty<SaveItem>();
        // The filtered list is always assigned back, so szDropItem ends up as an array even when
        // it was null before.
        List<SaveDropItem> saveDropItems = new List<SaveDropItem>();
        if (target.szDropItem != null)
        {
            foreach (SaveDropItem saveDropItem in target.szDropItem)
            {
                // A null entry, or one whose item id has no config, is logged and dropped. The
                // null-conditionals make the message print 0 for a null entry instead of throwing.
                DRCPNItem itemCfg = saveDropItem == null ? null : DRCPNItem.GetCfgData(saveDropItem.itemId);
                if (itemCfg == null)
                {
                    Fun.YJErr($"DisableRewardData removed invalid saved drop after energy pre-cost failure. itemId={saveDropItem?.itemId ?? 0}, dropId={saveDropItem?.dropId ?? 0}");
                    continue;
                }
                // Only types 8 and 5 survive; every other type is dropped without a log. Example:
                // drops of types 5, 1 and 8 keep the first and the third.
                if (itemCfg.m_nType is 8 or 5)
                    saveDropItems.Add(saveDropItem);
            }
        }
        // After this line szDropItem is never null, which SaveToJson relies on when it reads its
        // Length.
        target.szDropItem = saveDropItems.ToArray();

        // 500 预扣体力失败后，局内结算和续档结算都不允许继续展示或发放奖励。
        try
        {
            // The room-player snapshot is decoded from Base64 into a protobuf RoomPlayer. Its
            // BattleItems map is filtered by the same type rule as the drops, except that an item
            // with no config is removed rather than logged.
            if (!string.IsNullOrEmpty(target.roomPlayerResultSnapshot))
            {
                var playerSnapshot = Battle.Grpc.RoomPlayer.Parser.ParseFrom(Convert.FromBase64String(target.roomPlayerResultSnapshot));
                // Ids are collected first and removed in a second loop, because removing entries
                // from the map while enumerating it would invalidate the enumeration.
                var removedItemIds = new List<int>();
                foreach (var item in playerSnapshot.BattleItems)
                {
                    var itemCfg = DRCPNItem.GetCfgData(item.Key);
                    if (itemCfg == null || (itemCfg.m_nType != 8 && itemCfg.m_nType != 5))
                        removedItemIds.Add(item.Key);
                }
                foreach (var itemId in removedItemIds)
                    playerSnapshot.BattleItems.Remove(itemId);
                // The trimmed message is re-encoded, so the stored string stays in the same Base64
                // protobuf form that RestoreBattleSettlementSnapshot parses.
                target.roomPlayerResultSnapshot = Convert.ToBase64String(playerSnapshot.ToByteArray());
            }

            if (!string.IsNullOrEmpty(target.gameOverPlayerSnapshot))
            {
                // The game-over snapshot loses all money, battle items and picked equipment, and
                // both energy counters are set to 0, leaving nothing to pay out.
                var gameOverSnapshot = Battle.Grpc.GameOverPlayerInfo.Parser.ParseFrom(Convert.FromBase64String(target.gameOverPlayerSnapshot));
                // 结算奖励数据统一置空
                gameOverSnapshot.MoneyList.Clear();
                gameOverSnapshot.BattleItems.Clear();
                gameOverSnapshot.PickEquipList.Clear();
                gameOverSnapshot.CostEnergy = 0;
                gameOverSnapshot.PreCostEnergy = 0;
                target.gameOverPlayerSnapshot = Convert.ToBase64String(gameOverSnapshot.ToByteArray());
            }
        }
        catch (Exception ex)
        {
            // Invalid Base64 or an unparsable message lands here. Both strings are cleared,
            // including one that was already rewritten, so RestoreBattleSettlementSnapshot sees an
            // empty room snapshot and returns false.
            target.roomPlayerResultSnapshot = "";
            target.gameOverPlayerSnapshot = "";
            Fun.YJErr($"Failed to sanitize reward data after energy pre-cost failure. error={ex}");
        }
    }

    /// <summary>
    /// 根据节点ID获取节点数据
    /// </summary>
    public SaveFAEle GetFaElement(int Id)
    {
        // Linear search that returns the first node whose saveFALvlId matches, or null when there
        // is no loaded save or no match. stageData and its list are read without null checks.
        if (!useSaveData) return null;
        foreach (var item in saveData.stageData.saveszFaElement)
        {
            if (item.saveFALvlId == Id)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// 根据npcId获取npc数据
    /// </summary>
    public SaveNpcInfo GetSaveNpcInfo(int npcId)
    {
        // Returns the first saved NPC with a matching id. The array can be null because
        // UpdateWaitSaveData only records NPCs for the End state.
        if (!useSaveData) return null;
        if (saveData.szNpcInfo == null) return null;
        foreach (var item in saveData.szNpcInfo)
        {
            if (item.npcId == npcId)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// 加载存档数据
    /// </summary>
    public void LoadSaveData(string json)
    {
        try
        {
            // The parsed dictionary is kept in m_szDict. An empty result counts as "no save" and
            // leaves saveData untouched.
            m_szDict = JsonU.LoadUNoErr<int, SaveData>(json);
            if (m_szDict.Count < 1)
            {
                useSaveData = false;
                return;
            }
            // Only key 0 is used. A dictionary with entries but no key 0 throws
            // KeyNotFoundException, which the catch below turns into useSaveData false.
            saveData = m_szDict[0];
            // The multiple is normalised to the range 1 to 3. 0 (the int default when the field is
            // absent) silently becomes 1, and any other value outside the range is logged and
            // reset. Example: 5 logs and becomes 1, and 2 is kept.
            if (saveData.rewardMultiple == 0)
            {
                saveData.rewardMultiple = 1;
            }
            else if (saveData.rewardMultiple < 1 || saveData.rewardMultiple > 3)
            {
                Debug.LogError(Battle.BattleLogContext.Line("[SaveDataManager]", "LoadSaveData", "invalidRewardMultipleFallbackToOne",
                    $"roomId={m_gamePlay.m_room.roomData.roomId}",
                    $"rewardMultiple={saveData.rewardMultiple}"));
                saveData.rewardMultiple = 1;
            }
            // Outside reward mode the multiple is forced to 1 whatever was stored. Example: a
            // saved 3 with isRewardMode false loads as 1.
            if (!saveData.isRewardMode) saveData.rewardMultiple = 1;
            useSaveData = true;
        }
        catch
        {
            // Any exception while loading leaves no usable save: useSaveData is false and saveData
            // is null. m_szDict may still hold what was parsed.
            useSaveData = false;
            saveData = null;
        }
    }

    /// <summary>
    /// 加载存档数据到玩家对象
    /// </summary>
    public void OnLoadPartnerData()
    {
        // saveData must already hold a loaded save; its fields are read here without a useSaveData
        // check. Non-FAUnitMode rooms are logged and skipped.
        FAUnitMode gameMode = m_gamePlay.m_game as FAUnitMode;
        if (gameMode == null)
        {
            Debug.LogError("存档当前的GameMode不为FAUnitMode， 请检查是否需要修改");
            return;
        }
        if (gameMode is OrchardWarMode) return;// 生死存续玩法不加载存档

        // 加载搭档数据
        var partner = m_gamePlay.GetPartner();
        if (partner == null)
        {
            GHLog.Error("SaveDataMgr is error");
            return;
        }

        // Flagged on the network entity before any state is restored, and set again when a new
        // pending save is built.
        partner.playerNetworkEntity.NetworkhaveSaveData = true;
        // The settlement snapshot is restored first. Its result decides further down whether the
        // saved items must also be rebuilt into settlement data the older way.
        var restoredFromSnapshot = RestoreBattleSettlementSnapshot(partner);
        // 加载解锁模块数据
        partner.m_playerData.m_szUnLockModuleId.Clear();
        if (saveData.szUnlockModuleId != null)
        {
            for (int i = 0; i < saveData.szUnlockModuleId.Length; i++)
            {
                partner.m_playerData.m_szUnLockModuleId.Add(saveData.szUnlockModuleId[i]);
                partner.playerNetworkEntity.TargetUnLockModule(saveData.szUnlockModuleId[i], 0, 0);
            }
        }

        // 加载生命值和护甲数据
        partner.SetAttrData(2147483637, saveData.partnerData.partnerSaveHealth);
        partner.SetAttrData(2147483636, saveData.partnerData.partnerSaveArmor);
        // 加载闪避剩余次数
        partner.SetRollNum(saveData.dashCount);

        // 加载技能数据
        for (int i = 0; i < saveData.partnerData.szSkillData.Length; i++)
        {
            // Each saved skill is applied under its saved skill id. szSkillData is read without a
            // null check; UpdateWaitSaveData always fills it.
            partner.SetSkillSaveData(saveData.partnerData.szSkillData[i].saveSkillId, saveData.partnerData.szSkillData[i]);
        }

        // 加载词条数据
        for (int i = 0; i < saveData.partnerData.saveszCarryAffix.Length; i++)
        {
            // Affixes are re-added through OnAddWord one by one, in the order they were saved.
            partner.m_rougeSkillMgr.OnAddWord(saveData.partnerData.saveszCarryAffix[i]);
        }

        if (saveData.operatorParameter != null)
        {
            // Rouge effect indices and source counts are restored only when the save has an
            // operatorParameter block.
            partner.m_wordEntryComEffMgr.LoadRougeComEffIndex(
                saveData.operatorParameter.rougeComEffIndex,
                saveData.operatorParameter.rougeSelectAllSourceCount);
        }

        // 加载Buff数据
        if (saveData.szBuffData != null)
        {
            for (int i = 0; i < saveData.szBuffData.Length; i++)
            {
                // The saved stack count rides in the BufffValue. Buffs whose config is missing or
                // whose type is Damage are not re-applied.
                BufffValue buffv = new BufffValue();
                buffv.m_nAddElementNum = saveData.szBuffData[i].saveBuffCount;
                DRCPNBuff buff = DRCPNBuff.GetCfgData(saveData.szBuffData[i].saveBuffId);
                if (buff != null && buff.m_nType != BuffType.Damage)
                {
                    partner.m_buffMgr.AddBuff(saveData.szBuffData[i].saveBuffId, partner.m_pData, partner.m_pData, new int[] { 22 }, buffv);
                }
            }
        }

        // 加载物品数据 - 遍历所有保存的物品并添加到玩家物品池
        if (saveData.szItemData != null)
        {
            for (int i = 0; i < saveData.szItemData.Length; i++)
            {
                // Each saved item id goes into the outside-item collection with its saved count.
                partner.playerNetworkEntity.m_allOutsideItems.Add(saveData.szItemData[i].itemId, saveData.szItemData[i].itemCount);
            }
        }
        // Saves without a usable snapshot have their saved items turned into settlement entries by
        // RestoreLegacySettlementItems.
        if (!restoredFromSnapshot) RestoreLegacySettlementItems(partner);

        // 加载掉落物品数据 - 遍历所有保存的掉落物品并重新生成到战场上
        if (saveData.szDropItem != null)
        {
            // Each drop is rebuilt at its saved position, which needs at least three components. A
            // missing item config is passed to RestoreDroppedItem as null.
            for (int i = 0; i < saveData.szDropItem.Length; i++)
            {
                // 根据配置ID创建掉落物品配置数据
                DRCPNItem data = DRCPNItem.GetCfgData(saveData.szDropItem[i].itemId);
                // 创建保存的掉落物品位置坐标
                Vector3 pos = new Vector3(
                    saveData.szDropItem[i].pos[0],
                    saveData.szDropItem[i].pos[1],
                    saveData.szDropItem[i].pos[2]
                );
                // 通过掉落物品管理器恢复掉落物品到游戏世界中
                partner.m_dropItemMgr.RestoreDroppedItem(data, saveData.szDropItem[i].itemNum, pos, saveData.szDropItem[i].rot,
                    saveData.szDropItem[i].showLevel, saveData.szDropItem[i].dropItemDetail);
            }
        }

        // 加载武器数据 - 遍历所有保存的武器数据并设置到对应武器槽位
        for (int i = 0; i < saveData.szWeaponData.Length; i++)
        {
            // The saved weapon goes back in hand, with its level and words (an empty slot was saved as id 0).
            var savedWeapon = saveData.szWeaponData[i];
            // Id 0 creates no weapon, but the clip size for slot i is still sent afterwards.
            var weapon = savedWeapon.weaponDefId > 0 ? WeaponMgr.CreateWeaponData(savedWeapon.weaponDefId, savedWeapon.saveweapnLevel, new List<int>()) : null;
            if (weapon != null)
            {
                // Word entries are stored flat as (entry id, value) pairs, and the j + 1 bound
                // skips a trailing odd element. Example: [11, 3, 14, 1] adds entry 11 with 3 and
                // entry 14 with 1.
                for (int j = 0; j + 1 < savedWeapon.saveWeaponLexion.Length; j += 2) weapon.AddWordEntry(savedWeapon.saveWeaponLexion[j], savedWeapon.saveWeaponLexion[j + 1]);
                // The saved magazine count is set before the weapon is handed over through
                // PickDropWeapon.
                weapon.SetLeftClips(savedWeapon.saveMagazineCount);
                partner.m_dropItemMgr.PickDropWeapon(weapon, 0, false);
            }
            // 根据武器装备槽位(0或1)设置该武器的弹夹容量
            partner.playerNetworkEntity.TargetSetWeaponClipSize(i, saveData.szWeaponData[i].saveMagazineCount);
        }

        // 加载货币数据到玩家
        // 1. 遍历保存的货币数据（成对存储：货币ID + 货币数值）
        for (int i = 0; i < saveData.stageData.saveResCount.Count; i = i + 2)
        {
            // 2. 将货币ID和数值成对添加到玩家的货币资源字典中
            partner.playerNetworkEntity.m_coins[saveData.stageData.saveResCount[i]] = saveData.stageData.saveResCount[i + 1];
        }
        // Coins were restored just above from saveResCount, read as (id, amount) pairs; example:
        // [1, 300, 2, 15] sets coin 1 to 300 and coin 2 to 15. The two Sync calls run only after
        // every coin is set.
        partner.m_moneyMgr.SyncAllConsumeCount();
        partner.m_storeMgr.SyncAllStroeCount();

        // Damage totals come back exactly as saved.
        partner.m_playerData.totalDamage = saveData.totleDamage;
        partner.m_playerData.maxDamage = saveData.maxDamage;

        // 加载玩家死亡状态（如果玩家生命值为0则触发死亡逻辑）
        if (partner.m_pData.m_pAttr.m_nHealthValue <= 0)
        {
            // This reads health after SetAttrData has applied the saved value, so a save taken at
            // 0 health reloads straight into death.
            partner.OnDeath(null);
        }

        // 如果有开局遮罩，加载遮罩数据
        if (saveData.saveState == (int)ESaveLvlState.OPEN)
        {
            // The area mask is sent only when the save was taken in the OPEN state.
            partner.playerNetworkEntity.TargetHidAreaConfig();
        }
    }


    /// <summary>
    /// 创建等待储存数据
    /// </summary>
    public void UpdateWaitSaveData(ESaveLvlState saveState)
    {
        // Builds a complete new SaveData from live state and only assigns it to waitSaveData at
        // the very end. An exception part-way leaves the previous pending save in place. Nothing
        // is written to disk here.
        FAUnitMode gameMode = m_gamePlay.m_game as FAUnitMode;
        if (gameMode == null)
        {
            Debug.LogError("存档当前的GameMode不为FAUnitMode， 请检查是否需要修改");
            return;
        }
        // This runs before any state is read, so the reward flags captured below follow it. The
        // partner is used without a null check.
        gameMode.EnsureRewardEnergyPreCostReadyForOutput("UpdateWaitSaveData");
        var partner = m_gamePlay.GetPartner();
        partner.playerNetworkEntity.NetworkhaveSaveData = true;
        SaveData data = new SaveData();
        data.isRewardMode = m_gamePlay.IsRewardMode();
        // The multiple comes from PayTwice only in reward mode; otherwise it is 1, matching the
        // normalisation done on load.
        data.rewardMultiple = data.isRewardMode ? gameMode.PayTwice : 1;
        data.saveState = (int)saveState;

        SavePartnerData partnerData = new SavePartnerData();
        var NetData = partner.m_pData;
        partnerData.partnerUid = NetData.m_nCfgID;
        // Health and armor are truncated to int when saved.
        partnerData.partnerSaveHealth = (int)NetData.m_pAttr.m_nHp;
        partnerData.partnerSaveArmor = (int)NetData.m_pAttr.m_nArmor;
        // 保存词条
        var allEffectiveList = NetData.m_rougeMgr.GetAllEffectiveList();
        partnerData.saveszCarryAffix = new int[allEffectiveList.Count];
        for (int i = 0; i < allEffectiveList.Count; i++)
        {
            partnerData.saveszCarryAffix[i] = allEffectiveList[i].m_nWordEntryId;
        }


        // 保存Buff
        SaveBuff[] buffArray = null;
        var buffController2 = partner.m_pBuffController;
        List<SaveBuff> tempBuffList = new List<SaveBuff>();
        foreach (var item in buffController2.BuffList)
        {
            // Buff entries with no value or no config data are left out of the save.
            if (item.Value?.m_pData == null) continue;
            SaveBuff saveBuff = new SaveBuff()
            {
                saveBuffId = item.Value.m_pData.m_nBuffID,
                saveBuffCount = item.Value.m_nAdd,
            };
            tempBuffList.Add(saveBuff);
        }
        buffArray = tempBuffList.ToArray();

        //保存物品
        SaveItem[] itemDataArray = new SaveItem[partner.playerNetworkEntity.m_allOutsideItems.Count];
        // The array is sized to the collection's count and filled in enumeration order, so every
        // slot is set.
        int i2 = 0;
        foreach (var item in partner.playerNetworkEntity.m_allOutsideItems)
        {
            SaveItem data2 = new SaveItem();
            data2.itemId = item.Key;
            data2.itemCount = item.Value;
            itemDataArray[i2] = data2;
            i2++;
        }

        // 保存掉落物品
        SaveDropItem[] dropItemDataArray = new SaveDropItem[partner.m_dropItemMgr.m_dropItems.Count];
        int i3 = 0;
        foreach (var item in partner.m_dropItemMgr.m_dropItems)
        {
            SaveDropItem data3 = new SaveDropItem();
            data3.dropId = item.Value.m_nDropId;
            data3.itemId = item.Value.m_nItemId;
            data3.itemNum = item.Value.m_nItemNum;
            data3.showLevel = item.Value.m_nShowLevel;
            // Each drop keeps its detail string from SaveDetail and its current move position,
            // which OnLoadPartnerData feeds back into RestoreDroppedItem.
            data3.dropItemDetail = item.Value.SaveDetail();

            float[] pos = new float[3];
            pos[0] = item.Value.m_pMovePos.x;
            pos[1] = item.Value.m_pMovePos.y;
            pos[2] = item.Value.m_pMovePos.z;
            data3.pos = pos;
            data3.rot = item.Value.m_nRot;
            dropItemDataArray[i3] = data3;
            i3++;
        }

        // 所有Npc信息
        PublicList<Npc>.Clear();
        // PublicList<Npc> is a shared static list, so it is cleared and refilled with every NPC on
        // each call.
        foreach (var npc in m_gamePlay.m_npcManager.GetAllNpc())
        {
            PublicList<Npc>.Add(npc);
        }


        // 保存需要保存的npc信息
        SaveNpcInfo[] npcDataArray = null;
        // NPC state is recorded only for the End save state. Other states leave szNpcInfo null,
        // and SaveToJson then writes an empty array.
        if (saveState == ESaveLvlState.End)
        {
            npcDataArray = new SaveNpcInfo[PublicList<Npc>.GetList().Count];
            for (var i = 0; i < PublicList<Npc>.GetList().Count; ++i)
            {
                var npc = PublicList<Npc>.GetList()[i];
                // A null NPC leaves its slot null; SaveToJson skips null entries.
                if (npc == null) continue;
                SaveNpcInfo data3 = new SaveNpcInfo();
                data3.npcId = npc.m_NpcData.m_nNpcInfoId;

                float[] pos = new float[3];
                pos[0] = npc.transform.localPosition.x;
                pos[1] = npc.transform.localPosition.y;
                pos[2] = npc.transform.localPosition.z;
                data3.pos = pos;
                data3.rot = npc.m_NpcData.m_pNpcCreateData.m_nRot;
                data3.npcCreatType = (int)npc.m_NpcData.m_pNpcCreateData.m_eNpcCreateType;
                data3.svrValue = npc.m_NpcData.m_pNpcCreateData.m_nSvrValue;
                data3.npcAcOpen = npc.m_pNpcNetworkEntity.m_bAcOpen;
                // Service data comes from the NPC's own GetNpcServiceDataJson and is written out
                // entry by entry as svrType and svrData.
                data3.svrInfo = npc.GetNpcServiceDataJson();
                npcDataArray[i] = data3;
            }
        }

        // Weapon library entries are copied field by field. worldEntitys is copied into a new
        // array, so later changes to the live list do not alter the pending save.
        WeaponLibraryInfo[] weaponLibraryInfo = new WeaponLibraryInfo[NetData.weaponLibraryMgr.weaponLibraryInfoList.Count];
        //保存武器超市数据
        for (int i = 0; i < NetData.weaponLibraryMgr.weaponLibraryInfoList.Count; i++)
        {
            var info = new WeaponLibraryInfo();
            info.weaponDefId = NetData.weaponLibraryMgr.weaponLibraryInfoList[i].weaponDefId;
            info.uid = NetData.weaponLibraryMgr.weaponLibraryInfoList[i].uid;
            info.weaponLevel = NetData.weaponLibraryMgr.weaponLibraryInfoList[i].weaponLevel;
            info.RemainRefine = NetData.weaponLibraryMgr.weaponLibraryInfoList[i].RemainRefine;
            info.ownerTime = NetData.weaponLibraryMgr.weaponLibraryInfoList[i].ownerTime;
            info.worldEntitys = new int[NetData.weaponLibraryMgr.weaponLibraryInfoList[i].worldEntitys.Length];
            for (int k = 0; k < NetData.weaponLibraryMgr.weaponLibraryInfoList[i].worldEntitys.Length; k++)
            {
                info.worldEntitys[k] = NetData.weaponLibraryMgr.weaponLibraryInfoList[i].worldEntitys[k];
            }
            info.equipSlot = NetData.weaponLibraryMgr.weaponLibraryInfoList[i].equipSlot;
            info.outWeaponLibraryWid = NetData.weaponLibraryMgr.weaponLibraryInfoList[i].outWeaponLibraryWid;
            weaponLibraryInfo[i] = info;
        }

        // 保存自己武器数据
        SaveWeaponData[] weaponDataArray = new SaveWeaponData[2];

        // Slot 0 is weaponOne. The lexion array is sized at two ints per word entry to hold (id,
        // value) pairs.
        SaveWeaponData weaponData = new SaveWeaponData();
        // An empty slot is saved as no weapon (id 0).
        var weaponItemData = partner.partnerNetworkEntityUp.weaponOne.m_weaponItemData ?? new WeaponItemData();
        weaponData.saveWeaponLexion = new int[weaponItemData.GetWordEntries().Count * 2];
        weaponData.saveEquipSlot = 0;
        weaponData.saveweapnLevel = weaponItemData.enHanCementLevel;
        weaponData.saveZhulingState = weaponItemData.hasEtching;
        weaponData.isWeaponLibrary = weaponItemData.isWeaponLibrary;
        weaponData.outWeaponLibraryWid = weaponItemData.outWeaponWid;
        weaponData.weaponLibraryGameUid = weaponItemData.gameWeaponUid;

        int i6 = 0;
        foreach (var item in weaponItemData.GetWordEntries())
        {
            weaponData.saveWeaponLexion[i6] = item.Key;
            weaponData.saveWeaponLexion[i6 + 1] = item.Value;
            i6 += 2;
        }

        weaponData.weaponDefId = weaponItemData.weaponXml?.Id ?? 0;
        // The magazine count comes from the slot's m_clipSize rather than from the item data.
        weaponData.saveMagazineCount = partner.partnerNetworkEntityUp.weaponOne.m_clipSize;

        // Slot 1 mirrors slot 0 using weaponTow, with saveEquipSlot 1. Both slots are always
        // saved, so szWeaponData always has two entries.
        SaveWeaponData weaponData1 = new SaveWeaponData();
        var weaponItemData1 = partner.partnerNetworkEntityUp.weaponTow.m_weaponItemData ?? new WeaponItemData();
        weaponData1.saveWeaponLexion = new int[weaponItemData1.GetWordEntries().Count * 2];
        weaponData1.saveEquipSlot = 1;
        weaponData1.saveweapnLevel = weaponItemData1.enHanCementLevel;
        weaponData1.isWeaponLibrary = weaponItemData1.isWeaponLibrary;
        weaponData1.saveZhulingState = weaponItemData1.hasEtching;
        weaponData1.outWeaponLibraryWid = weaponItemData1.outWeaponWid;
        weaponData1.weaponLibraryGameUid = weaponItemData1.gameWeaponUid;

        int i7 = 0;
        foreach (var item in weaponItemData1.GetWordEntries())
        {
            weaponData1.saveWeaponLexion[i7] = item.Key;
            weaponData1.saveWeaponLexion[i7 + 1] = item.Value;
            i7 += 2;
        }
        weaponData1.weaponDefId = weaponItemData1.weaponXml?.Id ?? 0;
        weaponData1.saveMagazineCount = partner.partnerNetworkEntityUp.weaponTow.m_clipSize;
        weaponDataArray[0] = weaponData;
        weaponDataArray[1] = weaponData1;

        //顶层存档的核心数据 - 迷雾空间runData数据和复苏和闪避剩余次数
        SaveStage saveStageData = new SaveStage();
        // Stage progress comes straight from the mode: the fixed time-space config, current and
        // max depth, main route, boss rooms and blood-bar rates.
        saveStageData.saveFixTimeSpaceId = gameMode.CurFixSPCfg.Id;
        int curDepth = gameMode.GetDepth();
        saveStageData.saveFADepth = curDepth;
        saveStageData.saveFAMaxDepth = gameMode.GetMaxDepth();
        // Seconds become truncated milliseconds. Example: 12.3456 s is saved as 12345.
        saveStageData.saveLeftMilliSec = (int)(gameMode.LeftSec * 1000);
        saveStageData.saveMainRouteIndex = gameMode.GetMainRouteIndexForSave();
        saveStageData.saveBossRoomInfos = gameMode.GetBossRoomInfosForSave();
        gameMode.GetBloodBarBaseAttrRateForSave(
            out saveStageData.saveBloodBarBaseHpAttrRate,
            out saveStageData.saveBloodBarBaseArmorAttrRate);
        GHLog.Log_Red($"LeftSec :{gameMode.LeftSec}");
        List<int> tempResList = new List<int>();
        // Coins are flattened to (id, amount) pairs, the layout OnLoadPartnerData reads back two
        // at a time.
        foreach (var pair in NetData.pPartner.playerNetworkEntity.m_coins)
        {
            tempResList.Add(pair.Key);
            tempResList.Add(pair.Value);
        }
        saveStageData.saveResCount = tempResList;

        // The mode's AliveTimes is stored as the used revive count.
        saveStageData.saveUseReviveCount = gameMode.AliveTimes;

        //所有节点信息
        List<SaveFAEle> allList = new List<SaveFAEle>();
        // The list is attached to the stage now and filled by the loop below; both hold the same
        // reference.
        saveStageData.saveszFaElement = allList;
        saveStageData.curScenceId = gameMode.CurURScn.Id;

        //存档节点信息
        foreach (var item in gameMode.m_szNodeInfo)
        {
            SaveFAEle faEleData = new SaveFAEle();
            faEleData.saveFALvlId = item.Key;
            List<int> tempFaElementInfo = new List<int>();
            // Each node's EleGroups map is flattened into (key, value) pairs.
            foreach (var pair in item.Value.EleGroups)
            {
                tempFaElementInfo.Add(pair.Key);
                tempFaElementInfo.Add(pair.Value);
            }
            faEleData.saveszFaElementInfo = tempFaElementInfo;
            allList.Add(faEleData);
        }

        //存档当前获取节点信息
        List<SaveCurDepthEle> curEleList = new List<SaveCurDepthEle>();
        // One SaveCurDepthEle is saved for every element in each key's list, keeping the key, the
        // group and the config id.
        foreach (var pair in gameMode.m_szGetEles)
        {
            foreach (var item in pair.Value)
            {
                SaveCurDepthEle info = new SaveCurDepthEle();
                info.eleKey = pair.Key;
                info.eleGroupId = item.GroupId;
                info.faEleCfgId = item.EleCfg.Id;
                curEleList.Add(info);
            }
        }
        saveStageData.saveszCurFAElement = curEleList;


        #region 保存玩家数据 - 构建玩家完整存档数据

        // 保存技能信息
        SaveSkill[] saveSkillArray = new SaveSkill[NetData.skillEffectDict.Count];
        // Index into saveSkillArray, which is sized to skillEffectDict.Count, so every slot is
        // filled.
        int j = 0;
        foreach (var pair in NetData.skillEffectDict)
        {
            SaveSkill saveskill = new SaveSkill();
            int id = pair.Value.m_nSkillId;
            SkillBase skill = NetData.GetOneSkill(pair.Value.m_nSkillId, pair.Value.m_pSkillKey.m_nUniqueID);
            saveskill.saveUniqueID = pair.Value.m_pSkillKey.m_nUniqueID;
            saveskill.saveSkillId = id;

            // Charge skills save their first charge time and their charge count, and normal skills
            // save their remaining cooldown. Other command types keep only the skill id and unique
            // id.
            switch (skill.SkillCfgData.m_nCmdType)
            {
                case SkillCmdType.ChargeEnergy: // 充能技能
                    saveskill.saveSkillCharge = skill.m_pSkillData.m_pChargData.GetFristChargTimeLong();
                    saveskill.saveSkillCount = skill.m_pSkillData.m_pChargData.m_nChargCount;
                    break;
                case SkillCmdType.None:// 普通技能
                    // The remaining cooldown is the stored begin time minus the room's current time in
                    // milliseconds. Negative values are saved as 0, so an expired cooldown reloads
                    // as ready.
                    int cdTime = (int)(skill.m_pSkillData.m_pCDData.m_nBeginTime - (m_gamePlay.m_time * 1000));
                    // Example: a begin time of 65000 at room time 60.5 s gives 65000 - 60500 =
                    // 4500 ms saved. A begin time of 60000 gives -500, which is saved as 0.
                    if (cdTime > 0)
                    {
                        saveskill.saveSkillCD = cdTime;
                    }
                    else
                    {
                        saveskill.saveSkillCD = 0;
                    }
                    break;
                default:
                    break;
            }
            saveSkillArray[j] = saveskill;
            j++;
        }
        partnerData.szSkillData = saveSkillArray;


        data.szBuffData = buffArray;
        data.szItemData = itemDataArray;
        data.szDropItem = dropItemDataArray;
        // 保存闪避剩余次数
        data.dashCount = NetData.m_pRollEnergy.GetRollNum();

        // operatorParameter is always created. shopBuyNum holds (item, count) pairs from the store
        // manager for the partner's cid, and stays empty when there is no store manager.
        data.operatorParameter = new SaveOperatorParameter();
        data.operatorParameter.shopBuyNum = new List<int>();
        RougeSkill.StoreMgr storeMgr = m_gamePlay.GetStoreMgr(partner.playerNetworkEntity.m_partnerData.m_cid);
        if (storeMgr != null)
        {
            foreach (var item in storeMgr.m_szBuyCnts)
            {
                data.operatorParameter.shopBuyNum.Add(item.Key);
                data.operatorParameter.shopBuyNum.Add(item.Value);
            }
        }

        data.operatorParameter.consumeCount = new List<int>();
        // Consume counts are saved as (key, count) pairs.
        foreach (var item in partner.m_moneyMgr.ConsumeCount)
        {
            data.operatorParameter.consumeCount.Add(item.Key);
            data.operatorParameter.consumeCount.Add(item.Value);
        }

        data.operatorParameter.rougeComEffIndex = partner.m_wordEntryComEffMgr.GetSaveRougeComEffIndex();
        data.operatorParameter.rougeSelectAllSourceCount = partner.m_wordEntryComEffMgr.GetSaveRougeSelectAllSourceCount();

        var roomPlayerData = NetData.m_playerData;
        var roomPlayerUnlockModuleList = new int[roomPlayerData.m_szUnLockModuleId.Count];
        // The unlock list is copied into a new array, so the pending save does not share the live
        // list.
        for (int i = 0; i < roomPlayerData.m_szUnLockModuleId.Count; ++i)
            roomPlayerUnlockModuleList[i] = roomPlayerData.m_szUnLockModuleId[i];
        data.szUnlockModuleId = roomPlayerUnlockModuleList;

        data.maxDamage = roomPlayerData.maxDamage;
        data.totleDamage = roomPlayerData.totalDamage;
        // The settlement snapshot is captured after the damage totals. On failure both snapshot
        // strings are left empty.
        CaptureBattleSettlementSnapshot(data, roomPlayerData);

        data.stageData = saveStageData;
        // The rouge manager's acquired-info list is stored as an array.
        data.saveUnLockAffix = NetData.m_rougeMgr.GetLiuPaiGetInfo().ToArray();

        data.partnerData = partnerData;
        data.szWeaponData = weaponDataArray;
        data.szNpcInfo = npcDataArray;
        data.weaponLibraryInfo = weaponLibraryInfo;
        data.reviveCount = NetData.ReviveCount;
        // Only here does the new pending save replace the old one, and it is what SaveToJson
        // serialises.
        waitSaveData = data;
        #endregion
    }


    /// <summary>
    /// 保存信息
    /// </summary>
    public string SaveToJson()
    {
        // With no pending save this returns "". Otherwise it builds a root with m_sClass, a
        // literal m_sKey and an m_szItems array holding this one save. The arrays read without
        // null checks are always filled by UpdateWaitSaveData.
        if (waitSaveData == null) return "";
        //写入文件的数据 - 创建用于序列化存储的根JSON对象
        JObject root = new JObject();
        // 创建存档列表数组 - 用于存储所有战局的存档数据
        JArray array = new JArray();

        // 设置文件数据模型类型 - 用于反序列化时识别数据结构
        root.Add("m_sClass", sJFileName.Replace(".json", ""));

        // 设置文件标识键
        root.Add("m_sKey", "m_sKey");

        // 创建当前战局的JSON存档对象 - 保存单个战局的所有数据
        JObject ja = new JObject();
        ja.Add("isRewardMode", waitSaveData.isRewardMode);
        ja.Add("rewardMultiple", waitSaveData.rewardMultiple);
        ja.Add("saveState", waitSaveData.saveState);

        // 创建玩家数据JSON对象 - 保存玩家相关的所有数据
        JObject playerData = new JObject();
        playerData.Add("m_sKey", waitSaveData.m_sKey);
        playerData.Add("partnerUid", waitSaveData.partnerData.partnerUid);
        playerData.Add("partnerSaveHealth", waitSaveData.partnerData.partnerSaveHealth);
        playerData.Add("partnerSaveArmor", waitSaveData.partnerData.partnerSaveArmor);

        // 序列化携带词条数组 - 保存玩家持有的词条列表
        JArray data1 = new JArray();
        for (int i = 0; i < waitSaveData.partnerData.saveszCarryAffix.Length; i++)
        {
            data1.Add(waitSaveData.partnerData.saveszCarryAffix[i]);
        }
        playerData.Add("saveszCarryAffix", data1);

        // 序列化技能数据数组 - 保存玩家的技能状态（充能量、冷却时间等）
        JArray data2 = new JArray();
        for (int i = 0; i < waitSaveData.partnerData.szSkillData.Length; i++)
        {
            JObject obj = new JObject();
            obj.Add("saveSkillId", waitSaveData.partnerData.szSkillData[i].saveSkillId);           // 技能ID
            obj.Add("saveSkillCount", waitSaveData.partnerData.szSkillData[i].saveSkillCount);     // 技能拥有次数
            obj.Add("saveSkillCharge", waitSaveData.partnerData.szSkillData[i].saveSkillCharge);   // 技能充能量
            obj.Add("saveSkillCD", waitSaveData.partnerData.szSkillData[i].saveSkillCD);           // 技能CD时间
            obj.Add("saveUniqueID", waitSaveData.partnerData.szSkillData[i].saveUniqueID);         // 技能唯一标识ID
            data2.Add(obj);
        }
        playerData.Add("szSkillData", data2);

        // 序列化Buff数据数组 - 保存玩家身上的所有Buff效果状态
        JArray data3 = new JArray();
        for (int i = 0; i < waitSaveData.szBuffData.Length; i++)
        {
            JObject obj = new JObject();
            obj.Add("saveBuffId", waitSaveData.szBuffData[i].saveBuffId);         // Buff ID
            obj.Add("saveBuffCount", waitSaveData.szBuffData[i].saveBuffCount);   // Buff层数
            data3.Add(obj);
        }
        // Buffs go on the save object itself, while carry affixes and skills go inside
        // partnerData, which is attached further down.
        ja.Add("szBuffData", data3);

        // 序列化物品数据数组 - 保存玩家拥有的所有道具物品
        JArray data4 = new JArray();
        for (int i = 0; i < waitSaveData.szItemData.Length; i++)
        {
            JObject obj = new JObject();
            obj.Add("itemId", waitSaveData.szItemData[i].itemId);       // 物品ID
            obj.Add("itemCount", waitSaveData.szItemData[i].itemCount); // 物品数量
            data4.Add(obj);
        }
        ja.Add("szItemData", data4);

        // 序列化掉落物品数据数组 - 保存地图场景中待拾取的掉落物品信息
        JArray data5 = new JArray();
        // Every drop writes exactly three position components. This assumes pos has at least three
        // entries, as UpdateWaitSaveData always creates.
        for (int i = 0; i < waitSaveData.szDropItem.Length; i++)
        {
            JObject obj = new JObject();
            obj.Add("itemId", waitSaveData.szDropItem[i].itemId);       // 物品ID
            obj.Add("itemNum", waitSaveData.szDropItem[i].itemNum);     // 物品数量
            obj.Add("dropId", waitSaveData.szDropItem[i].dropId);       // 掉落批次ID
            // 保存三维坐标位置 - 记录物品在场景中的位置
            JArray pos = new JArray();
            pos.Add(waitSaveData.szDropItem[i].pos[0]);  // X坐标
            pos.Add(waitSaveData.szDropItem[i].pos[1]);  // Y坐标
            pos.Add(waitSaveData.szDropItem[i].pos[2]);  // Z坐标
            obj.Add("pos", pos);
            obj.Add("rot", waitSaveData.szDropItem[i].rot);                     // 朝向旋转角度
            obj.Add("showLevel", waitSaveData.szDropItem[i].showLevel);         // 显示层级
            obj.Add("dropItemDetail", waitSaveData.szDropItem[i].dropItemDetail); // 掉落物品详细信息
            data5.Add(obj);
        }
        ja.Add("szDropItem", data5);

        // 序列化武器数据数组 - 保存玩家装备的武器信息
        JArray data6 = new JArray();
        // Weapon word entries are written flat in the same (id, value) pair layout that
        // OnLoadPartnerData reads back.
        for (int i = 0; i < waitSaveData.szWeaponData.Length; i++)
        {
            JObject obj = new JObject();
            obj.Add("weaponDefId", waitSaveData.szWeaponData[i].weaponDefId);             // 武器定义ID
            obj.Add("saveEquipSlot", waitSaveData.szWeaponData[i].saveEquipSlot);         // 装备槽位
            obj.Add("saveweapnLevel", waitSaveData.szWeaponData[i].saveweapnLevel);       // 武器强化等级
            // 武器词条数组 - 保存武器上的词条信息
            JArray data7 = new JArray();
            for (int j = 0; j < waitSaveData.szWeaponData[i].saveWeaponLexion.Length; j++)
            {
                data7.Add(waitSaveData.szWeaponData[i].saveWeaponLexion[j]);
            }
            obj.Add("saveWeaponLexion", data7);
            obj.Add("saveMagazineCount", waitSaveData.szWeaponData[i].saveMagazineCount);  // 弹夹数量
            obj.Add("isWeaponLibrary", waitSaveData.szWeaponData[i].isWeaponLibrary);      // 是否为武器库武器
            obj.Add("saveZhulingState", waitSaveData.szWeaponData[i].saveZhulingState);    // 注灵状态
            obj.Add("outWeaponLibraryWid", waitSaveData.szWeaponData[i].outWeaponLibraryWid); // 武器库武器ID
            obj.Add("weaponLibraryGameUid", waitSaveData.szWeaponData[i].weaponLibraryGameUid); // 武器库对局UID
            data6.Add(obj);
        }

        // 序列化NPC数据数组 - 保存场景中存在的NPC交互信息
        JArray data8 = new JArray();
        // A null NPC array becomes an empty JSON array. Null entries and null positions or service
        // lists are skipped rather than written.
        if (waitSaveData.szNpcInfo != null)
        {
            for (int i = 0; i < waitSaveData.szNpcInfo.Length; i++)
            {
                if (waitSaveData.szNpcInfo[i] == null) continue;
                JObject obj = new JObject();
                obj.Add("npcId", waitSaveData.szNpcInfo[i].npcId);  // NPC配置ID
                JArray data9 = new JArray();
                // 保存NPC三维坐标位置
                if (waitSaveData.szNpcInfo[i].pos != null)
                {
                    for (int j = 0; j < waitSaveData.szNpcInfo[i].pos.Length; j++)
                    {
                        data9.Add(waitSaveData.szNpcInfo[i].pos[j]);  // 坐标分量
                    }
                }
                obj.Add("pos", data9);

                obj.Add("rot", waitSaveData.szNpcInfo[i].rot);                  // NPC朝向旋转
                obj.Add("npcCreatType", waitSaveData.szNpcInfo[i].npcCreatType); // NPC创建类型
                obj.Add("svrValue", waitSaveData.szNpcInfo[i].svrValue);        // 服务值
                obj.Add("npcAcOpen", waitSaveData.szNpcInfo[i].npcAcOpen);      // 是否可交互

                // NPC服务数据
                JArray data10 = new JArray();
                var svrInfoList = waitSaveData.szNpcInfo[i].svrInfo;
                if (svrInfoList != null)
                {
                    foreach (var svrInfo in svrInfoList)
                    {
                        if (svrInfo == null) continue;
                        JObject svrObj = new JObject();
                        svrObj.Add("svrType", svrInfo.svrType);
                        svrObj.Add("svrData", svrInfo.svrData);
                        data10.Add(svrObj);
                    }
                }
                obj.Add("svrInfo", data10);

                data8.Add(obj);
            }
        }

        // 序列化武器超市数据数组
        JArray data10Array = new JArray();
        // weaponLibraryInfo is read without a null check, and a null worldEntitys becomes an empty
        // array.
        for (int i = 0; i < waitSaveData.weaponLibraryInfo.Length; i++)
        {
            JObject obj = new JObject();
            obj.Add("weaponDefId", waitSaveData.weaponLibraryInfo[i].weaponDefId);
            obj.Add("uid", waitSaveData.weaponLibraryInfo[i].uid);
            obj.Add("weaponLevel", waitSaveData.weaponLibraryInfo[i].weaponLevel);
            obj.Add("RemainRefine", waitSaveData.weaponLibraryInfo[i].RemainRefine);
            obj.Add("ownerTime", waitSaveData.weaponLibraryInfo[i].ownerTime);

            JArray data10Inner = new JArray();
            if (waitSaveData.weaponLibraryInfo[i].worldEntitys != null)
            {
                for (int j = 0; j < waitSaveData.weaponLibraryInfo[i].worldEntitys.Length; j++)
                {
                    data10Inner.Add(waitSaveData.weaponLibraryInfo[i].worldEntitys[j]);
                }
            }
            obj.Add("worldEntitys", data10Inner);

            obj.Add("equipSlot", waitSaveData.weaponLibraryInfo[i].equipSlot);
            obj.Add("outWeaponLibraryWid", waitSaveData.weaponLibraryInfo[i].outWeaponLibraryWid);

            data10Array.Add(obj);
        }

        // 保存全局游戏阶段数据 - 构建FA模式特有的游戏进度和场景数据对象
        JObject data11 = new JObject();
        // All stage progress fields go into one stageData object; boss rooms are written only when
        // the list is present.
        data11.Add("saveFixTimeSpaceId", waitSaveData.stageData.saveFixTimeSpaceId);
        data11.Add("curScenceId", waitSaveData.stageData.curScenceId);      // 当前场景ID
        data11.Add("saveFADepth", waitSaveData.stageData.saveFADepth);      // FA模式当前进度深度
        data11.Add("saveFAMaxDepth", waitSaveData.stageData.saveFAMaxDepth); // FA模式最大深度
        data11.Add("saveLeftMilliSec", waitSaveData.stageData.saveLeftMilliSec); // 局内倒计时剩余毫秒数
        data11.Add("saveUseReviveCount", waitSaveData.stageData.saveUseReviveCount); // 本局已使用复苏次数
        data11.Add("saveMainRouteIndex", waitSaveData.stageData.saveMainRouteIndex);
        data11.Add("saveBloodBarBaseHpAttrRate", waitSaveData.stageData.saveBloodBarBaseHpAttrRate);
        data11.Add("saveBloodBarBaseArmorAttrRate", waitSaveData.stageData.saveBloodBarBaseArmorAttrRate);
        JArray bossRoomArray = new JArray();
        if (waitSaveData.stageData.saveBossRoomInfos != null)
        {
            foreach (var bossInfo in waitSaveData.stageData.saveBossRoomInfos)
            {
                JObject bossObj = new JObject();
                bossObj.Add("m_nBossNodeID", bossInfo.m_nBossNodeID);
                bossObj.Add("m_nDepth", bossInfo.m_nDepth);
                bossObj.Add("m_nMonsterID", bossInfo.m_nMonsterID);
                bossObj.Add("m_nBossSceneID", bossInfo.m_nBossSceneID);
                bossObj.Add("m_nFirstSceneID", bossInfo.m_nFirstSceneID);
                bossObj.Add("m_bCompleted", bossInfo.m_bCompleted);
                bossRoomArray.Add(bossObj);
            }
        }
        data11.Add("saveBossRoomInfos", bossRoomArray);

        // 保存本局货币数据 - 序列化成对的货币ID和数量
        JArray data12 = new JArray();
        // saveResCount is copied as the flat (id, amount) list it already is.
        for (int i = 0; i < waitSaveData.stageData.saveResCount.Count; i++)
        {
            data12.Add(waitSaveData.stageData.saveResCount[i]);
        }
        data11.Add("saveResCount", data12);

        // 保存所有FA节点数据 - 遍历所有已生成的FA节点
        JArray data13 = new JArray();
        for (int i = 0; i < waitSaveData.stageData.saveszFaElement.Count; i++)
        {
            JObject obj = new JObject();
            obj.Add("saveFALvlId", waitSaveData.stageData.saveszFaElement[i].saveFALvlId);

            JArray data14 = new JArray();
            for (int j = 0; j < waitSaveData.stageData.saveszFaElement[i].saveszFaElementInfo.Count; j++)
            {
                data14.Add(waitSaveData.stageData.saveszFaElement[i].saveszFaElementInfo[j]);
            }
            obj.Add("saveszFaElementInfo", data14);
            data13.Add(obj);
        }

        // 保存当前已获取的FA节点数据
        JArray data15 = new JArray();
        for (int i = 0; i < waitSaveData.stageData.saveszCurFAElement.Count; i++)
        {
            JObject obj = new JObject();
            obj.Add("eleKey", waitSaveData.stageData.saveszCurFAElement[i].eleKey);             // 节点Key
            obj.Add("eleGroupId", waitSaveData.stageData.saveszCurFAElement[i].eleGroupId);     // 节点组ID
            obj.Add("faEleCfgId", waitSaveData.stageData.saveszCurFAElement[i].faEleCfgId);     // FA节点配置ID
            data15.Add(obj);
        }

        // Both node arrays are attached only after both are fully built.
        data11.Add("saveszFaElement", data13);
        data11.Add("saveszCurFAElement", data15);

        // 将各类序列化好的子数据对象附加到对应的JSON对象上
        ja.Add("partnerData", playerData);
        ja.Add("szWeaponData", data6);
        ja.Add("weaponLibraryInfo", data10Array);
        ja.Add("szNpcInfo", data8);
        ja.Add("stageData", data11);
        ja.Add("dashCount", waitSaveData.dashCount);
        ja.Add("reviveCount", waitSaveData.reviveCount);

        // 保存商店购买次数数据
        JObject obj5 = new JObject();
        JArray data16 = new JArray();
        for (int i = 0; i < waitSaveData.operatorParameter.shopBuyNum.Count; i++)
        {
            data16.Add(waitSaveData.operatorParameter.shopBuyNum[i]);
        }
        obj5.Add("shopBuyNum", data16);

        // 保存消耗次数数据
        JArray data17 = new JArray();
        for (int i = 0; i < waitSaveData.operatorParameter.consumeCount.Count; i++)
        {
            data17.Add(waitSaveData.operatorParameter.consumeCount[i]);
        }
        obj5.Add("consumeCount", data17);

        // 保存肉鸽全局效果索引
        JArray data18 = new JArray();
        if (waitSaveData.operatorParameter.rougeComEffIndex != null)
        {
            for (int i = 0; i < waitSaveData.operatorParameter.rougeComEffIndex.Count; i++)
            {
                data18.Add(waitSaveData.operatorParameter.rougeComEffIndex[i]);
            }
        }
        obj5.Add("rougeComEffIndex", data18);
        JArray rougeSelectAllSourceCountArray = new JArray();
        if (waitSaveData.operatorParameter.rougeSelectAllSourceCount != null)
        {
            for (int i = 0; i < waitSaveData.operatorParameter.rougeSelectAllSourceCount.Count; i++)
            {
                rougeSelectAllSourceCountArray.Add(waitSaveData.operatorParameter.rougeSelectAllSourceCount[i]);
            }
        }
        obj5.Add("rougeSelectAllSourceCount", rougeSelectAllSourceCountArray);
        ja.Add("operatorParameter", obj5);//操作参数

        //保存解锁词条数组
        JArray data24 = new JArray();
        for (int i = 0; i < waitSaveData.saveUnLockAffix.Length; i++)
        {
            data24.Add(waitSaveData.saveUnLockAffix[i]);
        }
        ja.Add("saveUnLockAffix", data24);

        //保存解锁模块数组
        JArray unlockModuleArray = new JArray();
        if (waitSaveData.szUnlockModuleId != null)
        {
            for (int i = 0; i < waitSaveData.szUnlockModuleId.Length; i++)
            {
                unlockModuleArray.Add(waitSaveData.szUnlockModuleId[i]);
            }
        }
        ja.Add("szUnlockModuleId", unlockModuleArray);

        ja.Add("totleDamage", waitSaveData.totleDamage);
        ja.Add("maxDamage", waitSaveData.maxDamage);
        // A missing snapshot is written as an empty string, which RestoreBattleSettlementSnapshot
        // treats as no room snapshot.
        ja.Add("roomPlayerResultSnapshot", waitSaveData.roomPlayerResultSnapshot ?? "");
        ja.Add("gameOverPlayerSnapshot", waitSaveData.gameOverPlayerSnapshot ?? "");
        var killCountArray = new JArray();
        // Kill counts are written as the flat (monster type, count) list built in
        // CaptureBattleSettlementSnapshot.
        if (waitSaveData.currentLevelMonsterTypeKillCount != null)
        {
            foreach (var value in waitSaveData.currentLevelMonsterTypeKillCount)
                killCountArray.Add(value);
        }
        ja.Add("currentLevelMonsterTypeKillCount", killCountArray);
        ja.Add("currentLevelMonsterTypeKillRoomLevel", waitSaveData.currentLevelMonsterTypeKillRoomLevel);
        array.Add(ja);
        root.Add("m_szItems", array);

        // 序列化整个JSON对象为字符串 - 使用Newtonsoft.Json格式化输出，便于调试和查看
        string str = JsonConvert.SerializeObject(root, Newtonsoft.Json.Formatting.Indented);
        Debug.Log(str);
        return str;
    }

    /// <summary>
    /// A null target or player does nothing. The room player is converted to a protobuf RoomPlayer
    /// and Base64-encoded. The game-over info is refreshed first for FAUnitMode rooms other than
    /// OrchardWarMode, then encoded the same way. Kill counts are flattened to (type, count) pairs.
    /// </summary>
    private void CaptureBattleSettlementSnapshot(SaveData target, RoomPlayerData playerData)
    {
        if (target == null || playerData == null) return;
        try
        {
            var roomPlayer = Battle.RoomPlayerMapper.ToGrpcRoomPlayer(playerData);
            target.roomPlayerResultSnapshot = Convert.ToBase64String(roomPlayer.ToByteArray());

            var gameOverPlayer = m_gamePlay.GetGameOverPlayerInfo(playerData.uid);
            var partner = m_gamePlay.GetPartner(playerData.uid);
            if (m_gamePlay.m_game is FAUnitMode faUnitMode && faUnitMode is not OrchardWarMode)
                faUnitMode.RefreshPendingWeaponLibrary(partner, gameOverPlayer, "CaptureBattleSettlementSnapshot");

            // Encoding after the refresh means the stored snapshot already holds the refreshed
            // pending weapon library.
            target.gameOverPlayerSnapshot = Convert.ToBase64String(gameOverPlayer.ToByteArray());
            WeaponLibraryMgr.DebugLog("CaptureSnapshot", () => $"uid={playerData.uid}, count={gameOverPlayer.PendingWeaponLibrary.Count}");

            target.currentLevelMonsterTypeKillCount = new List<int>();
            if (playerData.currentLevelMonsterTypeKillCount != null)
            {
                foreach (var item in playerData.currentLevelMonsterTypeKillCount)
                {
                    target.currentLevelMonsterTypeKillCount.Add(item.Key);
                    target.currentLevelMonsterTypeKillCount.Add(item.Value);
                }
            }
            target.currentLevelMonsterTypeKillRoomLevel = playerData.currentLevelMonsterTypeKillRoomLevel;
        }
        catch (Exception e)
        {
            // On any failure both snapshot strings are cleared and only the message is logged.
            // Kill-count fields may be left partly written.
            target.roomPlayerResultSnapshot = "";
            target.gameOverPlayerSnapshot = "";
            Fun.YJErr($"保存战斗结算快照失败。玩家Uid={playerData.uid}，错误={e.Message}");
        }
    }

    /// <summary>
    /// Returns false without touching anything when the partner or save is missing, the room
    /// snapshot is empty, or the game-over snapshot is null. True means both messages were decoded
    /// and applied.
    /// </summary>
    private bool RestoreBattleSettlementSnapshot(Partner partner)
    {
        if (partner == null || saveData == null || string.IsNullOrEmpty(saveData.roomPlayerResultSnapshot) || saveData.gameOverPlayerSnapshot == null)
            return false;
        try
        {
            var roomPlayer = Battle.Grpc.RoomPlayer.Parser.ParseFrom(Convert.FromBase64String(saveData.roomPlayerResultSnapshot));
            var gameOverPlayer = Battle.Grpc.GameOverPlayerInfo.Parser.ParseFrom(Convert.FromBase64String(saveData.gameOverPlayerSnapshot));
            var playerData = partner.m_playerData;

            // The decoded message is written into the partner's existing player data rather than a
            // new object.
            Battle.RoomPlayerMapper.RestoreFromGrpcRoomPlayer(playerData, roomPlayer);
            // 收集品按当前玩家重建管理器
            var restoredCollectionMgr = new CollectionManager(partner, playerData.battleCollecList);
            m_gamePlay.m_szCollectionMgr[playerData.uid] = restoredCollectionMgr;
            partner.m_collectionMgr = restoredCollectionMgr;
            // Kill counts are rebuilt from pairs; a trailing odd value is ignored and a repeated
            // key keeps its last count. Example: [3, 10, 7, 2] gives {3: 10, 7: 2}.
            playerData.currentLevelMonsterTypeKillCount = new Dictionary<int, int>();
            if (saveData.currentLevelMonsterTypeKillCount != null)
            {
                for (int i = 0; i + 1 < saveData.currentLevelMonsterTypeKillCount.Count; i += 2)
                    playerData.currentLevelMonsterTypeKillCount[saveData.currentLevelMonsterTypeKillCount[i]] = saveData.currentLevelMonsterTypeKillCount[i + 1];
            }
            playerData.currentLevelMonsterTypeKillRoomLevel = saveData.currentLevelMonsterTypeKillRoomLevel;
            // The decoded game-over info replaces whatever the room held for this uid.
            m_gamePlay.m_szGameOverPlayerInfos[playerData.uid] = gameOverPlayer;
            WeaponLibraryMgr.DebugLog("RestoreSnapshot", () => $"uid={playerData.uid}, count={gameOverPlayer.PendingWeaponLibrary.Count}");
            return true;
        }
        catch (Exception e)
        {
            // Changes applied before the exception stay in place; the false result only makes the
            // caller also run the item rebuild.
            Fun.YJErr($"恢复战斗结算快照失败。玩家Uid={partner.m_playerData?.uid ?? 0}，错误={e.Message}");
            return false;
        }
    }

    /// <summary>
    /// Rebuilds settlement data from the saved items when no snapshot was restored. Every item with
    /// a positive count is recorded as picked up. Items of config type 1 become money worth the
    /// first ability value times the count, and types other than 8, 5 and 6 go into BattleItems
    /// with their count.
    /// </summary>
    private void RestoreLegacySettlementItems(Partner partner)
    {
        if (partner == null || saveData?.szItemData == null) return;
        var playerData = partner.m_playerData;
        var settlement = m_gamePlay.GetGameOverPlayerInfo(playerData.uid);
        foreach (var saveItem in saveData.szItemData)
        {
            if (saveItem == null || saveItem.itemCount <= 0) continue;
            // The pickup is recorded before the config lookup, so an item with no config is still
            // recorded but adds nothing to settlement.
            playerData.RecordPickItem(saveItem.itemId, saveItem.itemCount);
            var itemCfg = DRCPNItem.GetCfgData(saveItem.itemId);
            if (itemCfg == null)
            {
                Fun.YJErr($"旧存档恢复结算物品失败，找不到物品配置。物品Id={saveItem.itemId}");
                continue;
            }
            // Example: a type 1 item with ability [50] and count 3 sets MoneyList for that id to
            // 150. A repeated id overwrites rather than adds.
            if (itemCfg.m_nType == 1)
            {
                if (itemCfg.m_szAbility == null || itemCfg.m_szAbility.Length == 0)
                    Fun.YJErr($"旧存档恢复货币结算失败，物品能力配置为空。物品Id={saveItem.itemId}");
                else settlement.MoneyList[saveItem.itemId] = itemCfg.m_szAbility[0] * saveItem.itemCount;
            }
            else if (itemCfg.m_nType != 8 && itemCfg.m_nType != 5 && itemCfg.m_nType != 6)
                settlement.BattleItems[saveItem.itemId] = saveItem.itemCount;
        }
    }


    /// <summary>
    /// 获取存档文件路径
    /// </summary>
    private static string GetFilePath()
    {
        // Example: a current directory of C:\proj gives
        // C:\proj\Assets\Design\SaveData\SaveData.json.
        var path = Directory.GetCurrentDirectory();
        path = Path.Combine(path, "Assets\\Design\\SaveData\\", sJFileName);
        return path;
    }

    public int GetSaveBoosNum()
    {
        // Returns 0 without a loaded save and for OrchardWarMode or non-FAUnitMode rooms.
        // Otherwise it counts the saved boss rooms marked completed.
        if (!useSaveData) return 0;
        if (m_gamePlay.m_game is OrchardWarMode) return 0;
        if (m_gamePlay.m_game is not FAUnitMode) return 0;
        var savedBossRooms = saveData?.stageData?.saveBossRoomInfos;
        if (savedBossRooms != null && savedBossRooms.Count > 0)
        {
            int completedCount = 0;
            foreach (var bossInfo in savedBossRooms)
            {
                // Null entries are skipped. Example: three rooms flagged completed, not completed
                // and completed give 2.
                if (bossInfo != null && bossInfo.m_bCompleted)
                    completedCount++;
            }
            return completedCount;
        }

        // A missing or empty boss list is logged and counts as 0.
        Fun.YJErr("Saved boss room results are missing when calculating completed Boss count. Return default value.");
        return 0;

    }
}
