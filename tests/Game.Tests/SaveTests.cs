/*
 * Round-trips SaveData through the JSON text that the battle manager keeps. NewManager builds
 * managers without running a constructor. Reload saves with one manager and loads with a fresh
 * one, so the returned data comes only from the JSON. NewSave fills the fields with values other
 * than their defaults, including longs above int.MaxValue and both empty and filled collections,
 * so a dropped, truncated or reset field shows up as a difference. The tests cover a full
 * comparison, the load rules for the reward multiplier and for rejected text, and a protobuf
 * RoomPlayer snapshot that is base64-encoded and travels in one of the save's string fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Battle;
using Battle.Grpc;
using Google.Protobuf;
using JalveDex;
using Newtonsoft.Json;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// A run's save (SaveDataManager) through the JSON the battle manager keeps: SaveToJson of the
    /// waiting save, then LoadSaveData as a new room does with the save it is created with.
    /// </summary>
    public class SaveTests
    {
        /// <summary>A manager outside any room: SaveToJson and LoadSaveData use none of the room.</summary>
        static SaveDataManager NewManager() => (SaveDataManager)RuntimeHelpers.GetUninitializedObject(typeof(SaveDataManager));

        /// <summary>
        /// Asserts useSaveData, so a save the loader rejects fails here rather than returning an
        /// empty saveData.
        /// </summary>
        static SaveData Reload(SaveData save)
        {
            var saving = NewManager();
            saving.waitSaveData = save;
            string json = saving.SaveToJson();
            var loading = NewManager();
            loading.LoadSaveData(json);
            Assert.True(loading.useSaveData);
            return loading.saveData;
        }

        /// <summary>
        /// totleDamage (123456789012) and saveSkillCharge (9000000000) both exceed int.MaxValue
        /// (2147483647), so any narrowing to int would change them. Weapon 1002 has an empty lexion
        /// array and an empty wid, to check that empties survive as empties.
        /// </summary>
        static SaveData NewSave() => new SaveData
        {
            isRewardMode = true,
            rewardMultiple = 2,
            saveState = (int)ESaveLvlState.End,
            dashCount = 1.5f,
            reviveCount = 1,
            totleDamage = 123456789012,
            maxDamage = 5000,
            partnerData = new SavePartnerData
            {
                partnerUid = 7, partnerSaveHealth = 80, partnerSaveArmor = 20, saveszCarryAffix = new[] { 11, 12 },
                szSkillData = new[] { new SaveSkill { saveSkillId = 3, saveSkillCount = 2, saveSkillCharge = 9000000000, saveSkillCD = 500, saveUniqueID = 4 } },
            },
            szBuffData = new[] { new SaveBuff { saveBuffId = 5, saveBuffCount = 2 } },
            szItemData = new[] { new SaveItem { itemId = 100, itemCount = 3 } },
            szDropItem = new[] { new SaveDropItem { dropId = 1, itemId = 2, itemNum = 3, pos = new[] { 1.5f, 2f, 3f }, rot = 90, showLevel = 1, dropItemDetail = "d" } },
            szWeaponData = new[]
            {
                new SaveWeaponData { weaponDefId = 1001, saveEquipSlot = 0, saveweapnLevel = 2, saveWeaponLexion = new[] { 4, 1 }, saveMagazineCount = 30, isWeaponLibrary = true, saveZhulingState = true, outWeaponLibraryWid = "w", weaponLibraryGameUid = 3 },
                new SaveWeaponData { weaponDefId = 1002, saveEquipSlot = 1, saveWeaponLexion = new int[0], saveMagazineCount = 6, outWeaponLibraryWid = "" },
            },
            weaponLibraryInfo = new[] { new WeaponLibraryInfo { weaponDefId = 1001, uid = 8, weaponLevel = 2, RemainRefine = 1, worldEntitys = new[] { 1, 2 }, equipSlot = 0, outWeaponLibraryWid = "w", ownerTime = 99 } },
            szNpcInfo = new[] { new SaveNpcInfo { npcId = 9, pos = new[] { 1f, 2f, 3f }, rot = 45, npcCreatType = 1, svrValue = 2, npcAcOpen = true, svrInfo = new List<SaveNpcSvrInfo> { new SaveNpcSvrInfo { svrType = 3, svrData = "{}" } } } },
            stageData = new SaveStage
            {
                saveFixTimeSpaceId = 1, curScenceId = 1002, saveFADepth = 2, saveFAMaxDepth = 5, saveLeftMilliSec = 90500, saveUseReviveCount = 1, saveMainRouteIndex = 1,
                saveBossRoomInfos = new List<BossRoomInfo> { new BossRoomInfo { m_nBossNodeID = 1, m_nDepth = 5, m_nMonsterID = 2, m_nBossSceneID = 3, m_nFirstSceneID = 4, m_bCompleted = true } },
                saveBloodBarBaseHpAttrRate = 3, saveBloodBarBaseArmorAttrRate = 4,
                saveResCount = new List<int> { 1, 50, 2, 7 },
                saveszFaElement = new List<SaveFAEle> { new SaveFAEle { saveFALvlId = 3, saveszFaElementInfo = new List<int> { 1, 2 } } },
                saveszCurFAElement = new List<SaveCurDepthEle> { new SaveCurDepthEle { eleKey = 1, eleGroupId = 2, faEleCfgId = 3 } },
            },
            operatorParameter = new SaveOperatorParameter { shopBuyNum = new List<int> { 1, 1 }, consumeCount = new List<int> { 2, 2 }, rougeComEffIndex = new List<int> { 3 }, rougeSelectAllSourceCount = new List<int> { 4 } },
            saveUnLockAffix = new[] { 21 },
            szUnlockModuleId = new[] { 31, 32 },
            roomPlayerResultSnapshot = "",
            gameOverPlayerSnapshot = "",
            currentLevelMonsterTypeKillCount = new List<int> { 3, 10 },
            currentLevelMonsterTypeKillRoomLevel = 2,
        };

        [Fact]
        public void SaveThenLoadGivesTheSameSave()
        {
            SaveData save = NewSave();
            // A multiplier of 2 with isRewardMode true is kept as it is, so this full comparison
            // also covers the case where neither load rule applies.
            SaveData loaded = Reload(save);
            // Every field, the unlocked modules too, comes back as it was saved.
            Assert.Equal(new[] { 31, 32 }, loaded.szUnlockModuleId);
            // Serializing both with Newtonsoft compares the whole nested structure, field by
            // field, without needing Equals on any save type. The two texts line up because both
            // objects have the same type.
            Assert.Equal(JsonConvert.SerializeObject(save), JsonConvert.SerializeObject(loaded));
        }

        [Fact]
        public void LoadRules()
        {
            // A multiplier of 0 (absent) reads as 1; outside reward mode it is always 1.
            SaveData save = NewSave();
            // 0 is read as 1 on load.
            save.rewardMultiple = 0;
            Assert.Equal(1, Reload(save).rewardMultiple);
            save = NewSave();
            // The multiplier stays 2 here; only the mode flag forces the 1.
            save.isRewardMode = false;
            Assert.Equal(1, Reload(save).rewardMultiple);

            // No save, or text that is not a save, leaves the room without one.
            var loading = NewManager();
            // Well-formed JSON whose shape is not a SaveData is rejected rather than loaded as an
            // empty save.
            loading.LoadSaveData("{\"m_sClass\":\"SaveData\",\"m_sKey\":\"m_sKey\",\"m_szItems\":[]}");
            Assert.False(loading.useSaveData);
            // Text that is not JSON must not throw; it only leaves useSaveData false.
            loading.LoadSaveData("not a save");
            Assert.False(loading.useSaveData);
        }

        [Fact]
        public void RoomPlayerRestoredFromTheSave()
        {
            var player = new RoomPlayerData { uid = 42, partnerID = 3, reviveCount = 1, critCount = 9, openMysteriousChestCount = 2, maxDamage = 700, totalDamage = 9000 };
            player.RecordPickItem(100, 2);
            player.RecordPickItem(100, 1);
            player.lexiconsDict[5] = new Dictionary<int, int> { { 1, 2 } };
            player.deadMonsterType[6] = new SSLevelWeaponKillWayCount();
            player.m_szUnLockModuleId.Add(31);

            SaveData save = NewSave();
            // The snapshot is the protobuf bytes of the gRPC RoomPlayer, base64-encoded, so it
            // passes through the JSON save as a plain string.
            save.roomPlayerResultSnapshot = Convert.ToBase64String(RoomPlayerMapper.ToGrpcRoomPlayer(player).ToByteArray());
            SaveData loaded = Reload(save);

            // Only uid is set beforehand; every other asserted value must come from the restore.
            var restored = new RoomPlayerData { uid = 42 };
            RoomPlayerMapper.RestoreFromGrpcRoomPlayer(restored, RoomPlayer.Parser.ParseFrom(Convert.FromBase64String(loaded.roomPlayerResultSnapshot)));
            Assert.Equal(1, restored.reviveCount);
            Assert.Equal(9, restored.critCount);
            Assert.Equal(2, restored.openMysteriousChestCount);
            Assert.Equal(700, restored.maxDamage);
            Assert.Equal(9000, restored.totalDamage);
            Assert.Equal(3, restored.battleItems[100]);
            Assert.Equal(2, restored.lexiconsDict[5][1]);
            // Only the key is checked; the kill-way counts under it are left at their defaults.
            Assert.True(restored.deadMonsterType.ContainsKey(6));
            Assert.Equal(new[] { 31 }, restored.m_szUnLockModuleId);
        }
    }
}
