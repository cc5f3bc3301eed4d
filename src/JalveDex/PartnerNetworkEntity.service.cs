/*
 * Server-side logic for a partner's networked entity. OnInitialize binds the entity to a
 * game-logic Partner, and most helpers below then read that Partner's data, managers and currency.
 * LateUpdate logs high latency every five seconds. SyncCurrentLevelMonsterTypeKillCountSnapshot
 * pushes per-level kill counts to the owning client. The smith helpers validate a weapon, charge
 * currency 1004 and then change its enhance level or word entries, mirroring the change into the
 * weapon library and player save data. Shop purchases run asynchronously and reply to the client
 * one Update frame later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using GHGameKit;
using Mirror;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RougeSkill;
using UnityEngine;

namespace JalveDex
{
    public partial class PartnerNetworkEntity : CharacterNetworkEntity
    {
        void OnSelectWeaponStateChanged(SelectState oldState, SelectState newState)
        {
        }
    }

    public partial class PartnerNetworkEntity
    {
        [TargetRpc]
        public void TargetOrchardWarUpdateExp(int lvl, int exp, int maxExp, bool showUpgrade)
        {
        }

        [TargetRpc]
        public void TargetOrchardWarPlayReward(int rewardId, int rewardTimes)
        {
        }

        [TargetRpc]
        public void TargetOrchardWarUpdateTimeRewardLevel(int rewardLevel)
        {
        }

        [TargetRpc]
        public void TargetOrchardWarRewardResult(int boxCount, int[] itemData)
        {
        }

        [TargetRpc]
        public void TargetOrchardWarBossInComing()
        {
        }

        [Command]
        public void CmdOrchardWarInitTimerAfterLoadingClose()
        {
        }

        [Command]
        public void CmdOrchardWarSelectCTEndBornState()
        {
        }

        [TargetRpc]
        public void TargetOpenForWeaponData(int cfgId, List<WeaponItemData> weaponItemDatas)
        {
        }

        [TargetRpc]
        public void TargetOpenWordEntryRoulette(List<WordEntryData> entryDataList)
        {
        }

        [TargetRpc]
        public void TargetUpdateGameAcOpen(List<int> list, bool isOpen)
        {
        }

        [TargetRpc]
        public void TargetTimerState(bool isWork)
        {
        }

        [TargetRpc]
        public void TargetHidAreaConfig()
        {
        }

        [Command]
        public void CmdGameOver()
        {
        }

        [Command]
        public void CmdGMCreateNPC(int nNpcBronID, Vector3 pos, int nRot)
        {
        }

        [TargetRpc]
        public void TargetFinishedEvt(int pEvtId)
        {
        }

        [TargetRpc]
        public void TargetActiveNewEvt(int pEvtId)
        {
        }

        [TargetRpc]
        public void TargetEvtTimeOut(int pEvtId)
        {
        }

        [TargetRpc]
        public void TargetFinishedWordEntryEvt(int wordEntryId)
        {
        }

        [TargetRpc]
        public void TargetActiveWordEntryEvt(int wordEntryId)
        {
        }

        [Command]
        public void CmdRoomOver()
        {
            UserCode_CmdRoomOver();
        }
    }

    public partial class PartnerNetworkEntity
    {
        void Awake()
        {
            // The connect type is set as soon as the component wakes, before OnInitialize binds
            // any Partner.
            Networkm_connectType = NetworkConnectType.Connect;
        }

        private void CreateSkillController()
        {
            // The sibling skill controller is linked back to the partner and given this entity's
            // netId as its owner, so it reads m_partner and must run only after m_partner is
            // assigned.
            m_partner.skillControllerNetwork = GetComponent<SkillControllerNetworkEntity>();
            m_partner.skillControllerNetwork.m_character = m_partner;
            m_partner.skillControllerNetwork.NetworkownerNetID = netId;
        }

        /// <summary>
        /// 服务器端初始化对应游戏内玩家逻辑体
        /// </summary>
        public void OnInitialize(Partner p)
        {
            m_gamePlay = p.m_GamePlay;
            m_partner = p;
            m_storeData.m_pOwner = p;
            // CreateSkillController dereferences m_partner, so it has to come after the assignment
            // above; reordering these lines would make it act on a null or stale partner.
            CreateSkillController();
            OnInitTargetable(m_partner);
        }

        void LateUpdate()
        {
            // Time accumulates in the field a using unscaled time, so the latency check keeps its
            // five-second rhythm even when the game's time scale is changed.
            a += Time.unscaledDeltaTime;

            if (a < 5)
            {
                return;
            }

            if (connectionToClient != null)
            {
                // Mirror reports rtt in seconds, so multiplying by 500 gives half the round trip
                // in milliseconds; for example an rtt of 0.62 s gives 310 ms and triggers the
                // warning, while 0.5 s gives 250 ms and does not.
                var rtt = connectionToClient.rtt;//通过这个获取网络延迟

                if (Math.Round(rtt * 500) > 300)
                {
                    GHLog.Log_Red($"玩家 {m_partnerData.m_cid}  网络延迟警告  {Math.Round(rtt * 500)}ms ");
                }
            }

            // The timer resets whether or not a connection exists, so at most one check happens
            // per five-second window.
            this.a = 0;
        }

        public void SyncCurrentLevelMonsterTypeKillCountSnapshot()
        {
            // Nothing is sent when the player data or its kill-count dictionary is missing.
            var playerData = m_partner?.m_playerData;
            if (playerData?.currentLevelMonsterTypeKillCount == null)
            {
                return;
            }

            // The level comes from the live room when every link in that chain exists, otherwise
            // from the level stored alongside the counts.
            var roomLevel = m_partner?.m_GamePlay?.m_room?.roomData?.levelLv ?? playerData.currentLevelMonsterTypeKillRoomLevel;
            // This is called with an empty id array and the room level before the dictionary is
            // read, so the count check and the loop below look at the dictionary as it is after
            // this call.
            playerData.GetCurrentLevelMonsterTypeKillCount(new int[0], roomLevel);
            if (playerData.currentLevelMonsterTypeKillCount.Count < 1)
            {
                // An empty dictionary is still reported with type -1 and count 0, so the client
                // receives one message even when no kills are recorded.
                TargetSyncCurrentLevelMonsterTypeKillCount(roomLevel, -1, 0);
                return;
            }

            foreach (var pair in playerData.currentLevelMonsterTypeKillCount)
            {
                // Each monster type is sent as its own RPC; three recorded types produce three
                // calls, all tagged with the same room level.
                TargetSyncCurrentLevelMonsterTypeKillCount(roomLevel, pair.Key, pair.Value);
            }
        }

        private object CreateGMDropItemParamData(int nItemID)
        {
            DRCPNItem item = DRCPNItem.GetItem(nItemID);
            if (item == null)
            {
                return null;
            }

            // Only word-entry items whose subtype is 850 get parameter data; any other item, or an
            // unknown id, yields null.
            if (item.m_nType != (int)EItemType.EWordEntry || item.m_nTypeC != 850)
            {
                return null;
            }

            return m_partner.m_dropItemMgr.CreateFixedWordEntryDataWithoutPool(item);
        }

        /// <summary>
        /// Decides whether a drop may be picked up: a missing config is rejected with an error log,
        /// subtype 805 depends on current health, subtype 880 depends on small-skill charges, and
        /// every other subtype is allowed.
        /// </summary>
        private bool CanPickFbItem(DRCPNItem item, int itemId)
        {
            if (item == null)
            {
                GHLog.Error(
                    $"CmdOnAddItemByFB failed: item config not found. itemId={itemId}, partner={m_partner?.name}");
                return false;
            }

            if (item.m_nTypeC == 805)
            {
                var attr = m_partner?.m_pData?.m_pAttr;
                if (attr == null)
                {
                    GHLog.Error(
                        $"CmdOnAddItemByFB failed: partner attr is null. itemId={item.m_nItemID}, partner={m_partner?.name}");
                    return false;
                }

                // Health counts as full against max plus temporary HP; with hp 120, max 100 and
                // temp 20 the pickup is refused unless the word-entry effect manager explicitly
                // returns true, and a missing manager also refuses it.
                if (attr.m_nHp >= attr.m_nMaxHp + attr.m_nTempHp && m_partner.m_wordEntryComEffMgr?.CanPickHpPackWhenFull() != true)
                {
                    return false;
                }
            }

            if (item.m_nTypeC != 880)
            {
                return true;
            }

            var skillKey = m_partner.m_pPartnerSkillCtrl.GetSkillIdByType(SkillGroupChildType.Small);
            if (skillKey == -1)
            {
                GHLog.Error(
                    $"CmdOnAddItemByFB failed: small skill not found. itemId={item.m_nItemID}, partner={m_partner?.name}");
                return false;
            }

            var skillData = m_partner.m_pSkillCon.GetSkillData((SkillKey)skillKey);
            var chargData = skillData?.m_pChargData;
            if (chargData == null)
            {
                GHLog.Error(
                    $"CmdOnAddItemByFB failed: charge data not found. itemId={item.m_nItemID}, skillId={skillKey}, partner={m_partner?.name}");
                return false;
            }

            // Pickup is allowed only while charges are below the maximum; at 3 of 3 charges it
            // returns false without logging.
            return chargData.m_nChargCount < chargData.m_nMaxChargCount;
        }

        /// <summary>
        /// Enhances a weapon at a smith NPC; every early return happens before currency is taken or
        /// the weapon is changed.
        /// </summary>
        private bool TryApplySmithEnhance(int npcId, int smithId, int weaponUniqueId, out int newLevel)
        {
            newLevel = 0;
            if (!TryGetSmithConfig(smithId, out var cfg))
            {
                return false;
            }

            // Allowed uses are the config's times plus any word-entry bonus, floored at zero; with
            // 2 base, 1 extra and 3 already used at this NPC, no uses remain and the call fails.
            var mergeTimes = Math.Max(0,
                cfg.enHanCementTimes + (m_partner?.m_wordEntryComEffMgr?.GetSmithEnhanceExtraTimes() ?? 0));
            var usedTimes = m_gamePlay.m_npcManager.GetNpcByBornID(npcId)?.m_pNpcNetworkEntity?.smithEnhanceUsedTimes ?? 0;
            if (mergeTimes - usedTimes <= 0)
            {
                return false;
            }

            if (!TryGetSmithWeapon(weaponUniqueId, out var weapon))
            {
                return false;
            }

            var nextLevel = weapon.enHanCementLevel + 1;
            // The cost is looked up for the level being reached, not the current one; a negative
            // value means the cost table could not supply a row.
            var baseCost = GetSmithEnhanceCost(nextLevel);
            if (baseCost < 0)
            {
                return false;
            }

            var cost = m_partner.m_wordEntryComEffMgr.GetSmithEnhanceCost(baseCost);
            // Currency is only deducted when the adjusted cost is positive, so a word entry that
            // brings the cost to zero makes the enhance free; a non-positive return from the
            // deduction is treated as failure.
            if (cost > 0 && m_partner.m_moneyMgr.Sub_GameMoney(1004, cost, "SmithEnhance") <= 0)
            {
                return false;
            }

            // Equipped weapon attributes are removed before the level changes and rebuilt
            // afterwards, so the old level's bonuses are taken off before the new level's bonuses
            // apply.
            m_partner.m_pData.RemoveEquippedWeaponAttrs();
            // A word-entry effect can add extra levels, so one enhance may raise the level by more
            // than one.
            var addLevel = 1 + m_partner.m_wordEntryComEffMgr.GetSmithEnhanceExtraLevel();
            weapon.enHanCementLevel += addLevel;
            m_partner.m_pData.RefreshEquippedWeaponAttrs();
            m_partner.m_pBuffController?.RefreshDynamicExpressionBuffsNow();
            if (m_gamePlay.m_npcManager.GetNpcByBornID(npcId)?.m_pNpcNetworkEntity != null)
            {
                // The used count is written back through the NPC entity's networked setter so
                // clients see the remaining uses.
                m_gamePlay.m_npcManager.GetNpcByBornID(npcId).m_pNpcNetworkEntity.NetworksmithEnhanceUsedTimes =
                    usedTimes + 1;
            }

            newLevel = weapon.enHanCementLevel;
            var info = m_partner.m_pData.weaponLibraryMgr.GetWeaponLibraryInfo(weapon.gameWeaponUid);
            if (info != null)
            {
                // The library entry and, when it has an external id, the saved weapon resource
                // both get the new level so they stay in step with the live weapon.
                info.weaponLevel = newLevel;
                if (!string.IsNullOrEmpty(info.outWeaponLibraryWid))
                {
                    m_partner.m_pData.m_playerData.SetSSWeaponResLevel(info.outWeaponLibraryWid, newLevel);
                }
            }

            return true;
        }

        /// <summary>
        /// Adds one rolled word entry to a weapon; a weapon can be etched only once and only while
        /// it holds fewer than the maximum number of word entries.
        /// </summary>
        private bool TryApplySmithEtching(int smithId, int weaponUniqueId, out int newRogueId, out int newQuality)
        {
            newRogueId = 0;
            newQuality = 0;
            if (!TryGetSmithConfig(smithId, out var cfg) || !TryGetSmithWeapon(weaponUniqueId, out var weapon))
            {
                return false;
            }

            if (weapon.hasEtching || weapon.GetWordEntries().Count >= WeaponMgr.MAX_CITIAO_COUNT)
            {
                return false;
            }

            var cost = GetSmithEtchingCost(cfg, weapon.GetWordEntries().Count);
            if (cost <= 0)
            {
                return false;
            }

            var idx = -1;
            // The word is rolled and its config checked before any currency is taken, so a failed
            // roll or missing config costs the player nothing.
            newRogueId = WeaponWordHelper.GetEtchIngWord(m_partner, weapon, ref idx);
            if (newRogueId <= 0)
            {
                return false;
            }

            var newQuality3 = DRCPNWordEntry.GetWordEntryCfg(newRogueId);
            if (newQuality3 == null)
            {
                Debug.LogError($"工匠蚀刻词条配置缺失，wordEntryId={newRogueId}");
                return false;
            }

            newQuality = newQuality3.m_nQuality;
            if (m_partner.m_moneyMgr.Sub_GameMoney(1004, cost, "SmithEtching") <= 0)
            {
                return false;
            }

            weapon.AddWordEntry(newRogueId, newQuality);
            weapon.hasEtching = true;
            if (weapon.isWeaponLibrary && weapon.gameWeaponUid >= 0)
            {
                var lexicons = weapon.GetWordEntries().Keys.ToArray();
                var info = m_partner.m_pData.weaponLibraryMgr.GetWeaponLibraryInfo(weapon.gameWeaponUid);
                // For library weapons the full set of word-entry ids, including the new one,
                // replaces the library entry's list and is saved when an external id exists.
                info.worldEntitys = lexicons;
                if (!string.IsNullOrEmpty(info.outWeaponLibraryWid))
                {
                    m_partner.m_pData.m_playerData.SetSSWeaponResLexicons(info.outWeaponLibraryWid, lexicons);
                }

                m_partner.m_pData.m_playerData.SetSSWeaponResEtched(info.outWeaponLibraryWid, true);
            }

            if (IsCurrentWeapon(weapon))
            {
                // The rogue word is applied immediately only when the etched weapon is the one in
                // use.
                WeaponMgr.AddWeaponRougeWord(m_partner.m_pData, weapon, newRogueId);
            }

            return true;
        }

        /// <summary>
        /// Logs and returns false when the smith id has no config; callers rely on the out value
        /// being non-null only when this returns true.
        /// </summary>
        private bool TryGetSmithConfig(int smithId, out DRCPNWeaponSmith smithCfg)
        {
            smithCfg = DRCPNWeaponSmith.GetConfig(smithId);
            if (smithCfg == null)
            {
                Debug.LogError($"工匠配置缺失，smithId={smithId}");
                return false;
            }

            return true;
        }

        private int GetSmithEnhanceCost(int weaponLevel)
        {
            DRCPNWeaponSmithEnhanceCost enhanceCost = null;
            DRCPNWeaponSmithEnhanceCost.m_szDict.TryGetValue(weaponLevel, out enhanceCost);
            // Levels with no exact row fall back to the row with the highest level key; with rows
            // for levels 1 to 10, a request for level 12 uses level 10's cost.
            if (enhanceCost == null)
            {
                var maxKey = int.MinValue;
                foreach (var pair in DRCPNWeaponSmithEnhanceCost.m_szDict)
                {
                    if (pair.Key > maxKey)
                    {
                        maxKey = pair.Key;
                        enhanceCost = pair.Value;
                    }
                }
            }

            if (enhanceCost == null)
            {
                Debug.LogError($"工匠强化消耗表未加载或为空，weaponLevel={weaponLevel}");
            }

            // -1 is returned only when the table is empty, which callers treat as failure.
            return enhanceCost?.m_nCost ?? -1;
        }

        private int GetSmithEtchingCost(DRCPNWeaponSmith smithCfg, int idsCount)
        {
            var cost = smithCfg.etching;
            if (cost == null || cost.Length == 0)
            {
                Debug.LogError($"工匠蚀刻配置缺失，smithId={smithCfg.m_id}");
                return -1;
            }

            // Only odd positions of the etching array are read: one existing entry reads index 1,
            // two read index 3, and zero entries would give -1, which is moved to index 1.
            var idx = idsCount * 2 - 1;
            if (idx < 0)
            {
                idx = 1;
            }

            if (idx >= cost.Length)
            {
                Debug.LogError($"工匠蚀刻配置下标越界，smithId={smithCfg.m_id}, idsCount={idsCount}");
                // An index past the end is clamped to the last element after logging; with a
                // 6-element array and 4 entries, index 7 becomes 5.
                idx = cost.Length - 1;
            }

            return cost[idx];
        }

        private bool TryGetSmithWeapon(int weaponUniqueId, out WeaponItemData weapon)
        {
            weapon = null;
            // Non-positive unique ids and a missing weapon dictionary are rejected before
            // searching.
            if (weaponUniqueId <= 0 || m_partner?.m_pData?.weaponDic == null)
            {
                return false;
            }

            // The search is linear and stops at the first weapon with a matching unique id.
            foreach (var pair in m_partner.m_pData.weaponDic)
            {
                if (pair.Value != null && pair.Value.m_nUniqueID == weaponUniqueId)
                {
                    weapon = pair.Value;
                    break;
                }
            }

            if (weapon?.weaponXml == null)
            {
                return false;
            }

            // Weapons whose config id appears in the partner config's m_nWPGroupID array are
            // refused by the smith.
            if (m_partner.m_pData.partnerCfgData != null &&
                ArrayUtils.Contains(m_partner.m_pData.partnerCfgData.m_nWPGroupID, weapon.weaponXml.Id))
            {
                return false;
            }

            return true;
        }

        private bool IsCurrentWeapon(WeaponItemData weapon)
        {
            // Equality is by unique id, not by reference, and any missing link in the partner's
            // weapon chain yields false.
            return weapon != null && m_partner?.m_pPlayerWeapon?.m_curUseWeapon != null &&
                   m_partner.m_pPlayerWeapon.m_curUseWeapon.m_nUniqueID == weapon.m_nUniqueID;
        }

        private async void TargetRefreshRougeStoreAsync(int ret)
        {
            // The reply is held back one Update frame before the RPC is sent; the method is async
            // void, so callers cannot await it.
            await UniTask.DelayFrame(1, PlayerLoopTiming.Update);
            TargetRefreshRougeStore(ret);
        }

        private async Task ExecuteCmdBuyGoodsAsync(int storeID, int goodsID, int pickSlot)
        {
            bool ret = false;
            var store = m_partner.m_storeMgr.GetStoreData();
            // A missing store, or a store id that differs from the requested one, fails the
            // purchase, still replying one frame later.
            if (store == null || store.m_nStoreId != storeID)
            {
                await UniTask.DelayFrame(1, PlayerLoopTiming.Update);
                TargetBuyGoods(false);
                Debug.LogError($"购买结果: False, store invalid. storeID={storeID}, goodsID={goodsID}");
                return;
            }

            foreach (SyncGoodsData data in store.m_szCurrentGoodList)
            {
                if (data.m_nID != goodsID)
                {
                    continue;
                }

                // When TryBuy fails the cost is never deducted and ret stays false, so the loop
                // breaks and the client is told the purchase failed.
                if (TryBuy(data, store))
                    ret = await m_partner.m_storeMgr.SubGoodsCostAsync(data);
                if (!ret)
                {
                    break;
                }

                // Only after the cost is paid is the selection applied, the synced store copy
                // refreshed and the purchase recorded; only the first goods entry with the
                // requested id is processed.
                m_partner.m_storeMgr.OnSelectWord(data, store, pickSlot);
                m_storeData.Refresh(store);
                m_partner.m_playerData?.RecordBuyItem(data.m_nID);
                ret = true;
                break;
            }

            // Both success and failure replies go out one Update frame after the purchase is
            // processed.
            await UniTask.DelayFrame(1, PlayerLoopTiming.Update);
            TargetBuyGoods(ret);
        }

        /// <summary>
        /// Checks, in order, whether the player can afford the goods, whether its buy count or
        /// state allows another purchase, and, for word-entry goods, whether the store accepts that
        /// word's effect; each failure writes a debug line and returns false.
        /// </summary>
        private bool TryBuy(SyncGoodsData data, SyncStoreData storeData)
        {
            if (!m_partner.m_storeMgr.CheckGoodsCost(data))
            {
                RougeMgr.OnDebug(
                    $"Rouge shop buy check cost failed. storeId={storeData?.m_nStoreId}, goodsId={data?.m_nID}, itemId={data?.m_nItemId}, price={data?.m_nPrice}, priceType={data?.m_nPriceType}, purchasePriceId={data?.m_nPurchasePriceId}");
                return false;
            }

            if (!data.IsCanBuy())
            {
                RougeMgr.OnDebug(
                    $"Rouge shop buy count/state failed. storeId={storeData?.m_nStoreId}, goodsId={data.m_nID}, buyCount={data.m_nBuyCount}, maxBuyCount={data.m_nMaxBuyCount}, itemId={data.m_nItemId}, typeC={data.m_nTypeC}");
                return false;
            }

            if (data.m_pWordEntryData != null)
            {
                if (!storeData.CheckWordEntryEffect(data.m_pWordEntryData.m_nWordEntryId))
                {
                    RougeMgr.OnDebug(
                        $"Rouge shop buy word effect invalid. storeId={storeData?.m_nStoreId}, goodsId={data.m_nID}, wordEntryId={data.m_pWordEntryData.m_nWordEntryId}");
                    return false;
                }
            }

            return true;
        }

        private string BuildPauseSkillDebug()
        {
            // Missing partner data yields "none" rather than an empty string.
            if (m_partner == null || m_partner.m_TargetableObjectData == null ||
                m_partner.m_TargetableObjectData.skillEffectDict == null)
                return "none";

            var parts = new List<string>();
            foreach (var skill in m_partner.m_TargetableObjectData.skillEffectDict.Values)
            {
                // Skills that have exited are skipped unless still locked, so a locked skill in
                // the Exit state still appears in the output.
                if (skill == null || (skill.m_nState == EFSMState.Exit && !skill.bLock))
                    continue;

                parts.Add(
                    $"{skill.m_nSkillId}:{skill.m_nState}/{skill.m_pSkillActionState}/lock={skill.bLock}/progress={skill.m_nProgressLog}/idx={skill.m_nSkillProgessIndex}");
            }

            // Entries are joined with commas in the order the dictionary yields them, or "none"
            // when no skill qualifies.
            return parts.Count == 0 ? "none" : string.Join(",", parts);
        }
    }
}
