/*
 * Manages stage progression for a node-based dungeon run: loading the level's nodes by depth,
 * choosing the current node and its scene, and keeping per-stage boss room results on the
 * networked room entity. InitFAUMData resets per-run state, builds the node table (from the level
 * config or from a four-player save), derives boss depths and the per-depth load type, then sets
 * up boss rooms and optionally the first node. Summoned-monster attributes and health/armor bar
 * grid scaling are resolved from wave context recorded by SetSkillCallMonsterStageWaveContext plus
 * wave and game-mode attribute configs. Boss room results are never edited in place; each change
 * publishes a fresh list of cloned entries through the networked setter.
 */
using GHGameKit;
using System;
using System.Collections.Generic;
using TrueSync;
using UnityEngine;

namespace JalveDex
{
    public partial class FAUnitMode : GameBase
    {
        /// <summary>
        /// Returns a two-item list holding the current node's depth first and the maximum depth
        /// second, both boxed as int; throws if CurFNode is null.
        /// </summary>
        public System.Collections.ArrayList GetDepthInfo()
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            list.Add(CurFNode.m_nDepth);
            list.Add(this.m_nMaxDepth);
            return list;
        }

        /// <summary>
        /// 获取最大深度
        /// </summary>
        /// <returns></returns>
        public int GetMaxDepth()
        {
            return m_nMaxDepth;
        }

        /// <summary>
        /// Only routes 1 and 2 are valid. Any other stored value is logged, written back to the
        /// networked property as 1, and 1 is returned, so the saved value and the live room agree
        /// afterwards.
        /// </summary>
        public int GetMainRouteIndexForSave()
        {
            BattleRoomNetworkEntity room = m_gamePlay.m_room.m_pRoomNetworkEntity;
            int routeIndex = room.m_nMainRouteIndex;
            if (routeIndex == 1 || routeIndex == 2)
                return routeIndex;

            Fun.YJErr($"Main route index is invalid while saving. routeIndex={routeIndex}, roomId={m_gamePlay.m_room.roomData.roomId}. Use route 1.");
            room.Networkm_nMainRouteIndex = 1;
            return 1;
        }

        public int GetDepth()
        {
            return CurFNode.m_nDepth;
        }

        /// <summary>
        /// Uses the wave index as its own context key, so a later lookup by that wave number finds
        /// this group.
        /// </summary>
        public void SetSkillCallMonsterStageWaveContext(int waveIndex, int groupId)
        {
            SetSkillCallMonsterStageWaveContext(waveIndex, waveIndex, groupId);
        }

        /// <summary>
        /// Rejects a non-positive wave or group without touching either dictionary; otherwise both
        /// maps are overwritten for the key, so the last call per key wins.
        /// </summary>
        public void SetSkillCallMonsterStageWaveContext(int contextKey, int waveIndex, int groupId)
        {
            if (waveIndex <= 0 || groupId <= 0)
            {
                GHLog.Error($"SkillActionCreateNpc stage wave context invalid. contextKey={contextKey}, waveIndex={waveIndex}, groupId={groupId}.");
                return;
            }

            m_skillCallWaveGroupIds[contextKey] = groupId;
            m_skillCallContextWaveIndexes[contextKey] = waveIndex;
        }

        /// <summary>
        /// Combines three sources in order: the group's basic attributes (left null when no group
        /// is known), the wave's extra attributes for the current template, depth and wave, and the
        /// game mode's monster attributes. A missing group or missing wave config is logged but
        /// does not stop the remaining sources from being added.
        /// </summary>
        public override int[] BuildSkillCallMonsterStageWaveAttr(TargetableObjectData ownerData, int monsterId, int skillId, int actionId)
        {
            int contextKey = ResolveSkillCallMonsterContextKey(ownerData);
            int waveIndex = ResolveSkillCallMonsterWaveIndex(contextKey);
            int groupId = ResolveSkillCallMonsterGroupId(contextKey);
            int[] attrInfo = null;
            if (groupId > 0)
            {
                attrInfo = DRCPNFAMGBasicAttr.GetAddAttr(groupId, monsterId);
            }
            else
            {
                GHLog.Error($"SkillActionCreateNpc stage wave group context missing. skillId={skillId}, actionId={actionId}, monsterId={monsterId}, waveIndex={waveIndex}, contextKey={contextKey}, curMonsterWave={curMonsterWave}.");
            }
            DRCPNMGBAttAddCfg waveAddCfg = null;
            if (CurGMCfg != null && CurFNode != null && waveIndex > 0)
            {
                waveAddCfg = DRCPNMGBAttAddCfg.GetCfg(CurGMCfg.TPId, CurFNode.m_nDepth, waveIndex);
            }
            else
            {
                GHLog.Error($"SkillActionCreateNpc stage wave cfg context missing. skillId={skillId}, actionId={actionId}, monsterId={monsterId}, waveIndex={waveIndex}, curGMCfgNull={CurGMCfg == null}, curFNodeNull={CurFNode == null}.");
            }
            attrInfo = DRCPNAttrInfo.AddExtraBasicAttData(attrInfo, waveAddCfg?.m_szAttrInfo);
            attrInfo = DRCPNAttrInfo.AddExtraBasicAttData(attrInfo, GameModeMonsterAttr());
            return attrInfo;
        }

        /// <summary>
        /// Returns the current wave's health and armor rates divided by a base captured from wave
        /// 1. Example: base health rate 10000 and wave 3 health rate 15000 give hpRate 1.5. The
        /// base is kept until InitFAUMData resets it or a save restores it, so later waves and
        /// depths are measured against the first wave 1 seen. A non-positive wave gives 1.0 for
        /// both.
        /// </summary>
        public override void GetMonsterBloodBarGridRate(int waveIndex, out float hpRate, out float armorRate)
        {
            hpRate = 1.0f;
            armorRate = 1.0f;
            if (waveIndex <= 0)
                return;

            GetCurrentBloodBarGridAttrRate(waveIndex, out int hpAttrRate, out int armorAttrRate);
            // When no base exists yet, a wave 1 request supplies it directly. Any later wave
            // rebuilds it from wave 1 of the current depth instead.
            if (m_nBloodBarBaseHpAttrRate <= 0 || m_nBloodBarBaseArmorAttrRate <= 0)
            {
                if (waveIndex == 1)
                {
                    m_nBloodBarBaseHpAttrRate = hpAttrRate;
                    m_nBloodBarBaseArmorAttrRate = armorAttrRate;
                }
                else
                {
                    GetBloodBarGridAttrRate(CurFNode?.m_nDepth ?? 0, 1, out m_nBloodBarBaseHpAttrRate, out m_nBloodBarBaseArmorAttrRate);
                    if (waveIndex != 1)
                        GHLog.Error($"Monster blood bar first-wave attr rate was not captured. waveIndex={waveIndex}, hpBaseRate={m_nBloodBarBaseHpAttrRate}, armorBaseRate={m_nBloodBarBaseArmorAttrRate}. Rebuilt from wave 1 config.");
                }
            }

            // A base that is still non-positive after rebuilding falls back to a ratio of 1.0
            // rather than dividing by zero.
            hpRate = m_nBloodBarBaseHpAttrRate > 0 ? (float)hpAttrRate / m_nBloodBarBaseHpAttrRate : 1.0f;
            armorRate = m_nBloodBarBaseArmorAttrRate > 0 ? (float)armorAttrRate / m_nBloodBarBaseArmorAttrRate : 1.0f;
        }

        /// <summary>
        /// Resolves the summoner's wave the same way attribute building does; without a positive
        /// wave the bar keeps the base grid of 1.0.
        /// </summary>
        public override void GetSkillCallMonsterBloodBarGridRate(TargetableObjectData ownerData, int monsterId, int skillId, int actionId, out float hpRate, out float armorRate)
        {
            int contextKey = ResolveSkillCallMonsterContextKey(ownerData);
            int waveIndex = ResolveSkillCallMonsterWaveIndex(contextKey);
            if (waveIndex <= 0)
            {
                GHLog.Error($"SkillActionCreateNpc blood bar grid wave context missing. skillId={skillId}, actionId={actionId}, monsterId={monsterId}, contextKey={contextKey}, curMonsterWave={curMonsterWave}. Fallback to base grid.");
                hpRate = 1.0f;
                armorRate = 1.0f;
                return;
            }

            GetMonsterBloodBarGridRate(waveIndex, out hpRate, out armorRate);
        }

        /// <summary>
        /// A base is always produced for saving: if either stored rate is non-positive, both are
        /// rebuilt from depth 1, wave 1 and stored, so later grid ratios use the same base that
        /// gets saved.
        /// </summary>
        public void GetBloodBarBaseAttrRateForSave(out int hpRate, out int armorRate)
        {
            hpRate = m_nBloodBarBaseHpAttrRate;
            armorRate = m_nBloodBarBaseArmorAttrRate;
            if (hpRate > 0 && armorRate > 0)
                return;

            GetBloodBarGridAttrRate(1, 1, out hpRate, out armorRate);
            m_nBloodBarBaseHpAttrRate = hpRate;
            m_nBloodBarBaseArmorAttrRate = armorRate;
            GHLog.Error($"Monster blood bar first-wave attr rate was not captured while saving. hpBaseRate={hpRate}, armorBaseRate={armorRate}. Rebuilt from stage 1 wave 1 config.");
        }

        private void GetCurrentBloodBarGridAttrRate(int waveIndex, out int hpRate, out int armorRate)
        {
            GetBloodBarGridAttrRate(CurFNode?.m_nDepth ?? 0, waveIndex, out hpRate, out armorRate);
        }

        /// <summary>
        /// Starts both rates at 10000, which the division by 10000 in CombineBloodBarGridAttrRate
        /// treats as a factor of one. It then multiplies in the wave config and the game-mode
        /// attributes. Without a config or a positive depth only the game-mode attributes apply.
        /// </summary>
        private void GetBloodBarGridAttrRate(int stageDepth, int waveIndex, out int hpRate, out int armorRate)
        {
            DRCPNMGBAttAddCfg waveAddCfg = null;
            if (CurGMCfg != null && stageDepth > 0)
            {
                waveAddCfg = DRCPNMGBAttAddCfg.GetCfg(CurGMCfg.TPId, stageDepth, waveIndex);
            }
            else
            {
                GHLog.Error($"Monster blood bar grid attr context missing. stageDepth={stageDepth}, waveIndex={waveIndex}, curGMCfgNull={CurGMCfg == null}. Use available game mode attrs.");
            }

            hpRate = 10000;
            armorRate = 10000;
            ApplyBloodBarGridAttrRate(waveAddCfg?.m_szAttrInfo, waveIndex, ref hpRate, ref armorRate);
            ApplyBloodBarGridAttrRate(GameModeMonsterAttr(), waveIndex, ref hpRate, ref armorRate);
        }

        /// <summary>
        /// Reads the array as (attribute index, value) pairs; a trailing unpaired element is
        /// skipped by the Length - 1 bound. Only indexes 1002 and 1003 are used: 1002 scales hpRate
        /// and 1003 scales armorRate.
        /// </summary>
        private void ApplyBloodBarGridAttrRate(int[] attrRate, int waveIndex, ref int hpRate, ref int armorRate)
        {
            if (attrRate == null)
                return;

            for (int i = 0; i < attrRate.Length - 1; i += 2)
            {
                if (attrRate[i] != 1002 && attrRate[i] != 1003)
                    continue;

                int addRate = attrRate[i + 1];
                if (addRate <= 0)
                {
                    // Packs the wave into the high 32 bits and the attribute index into the low 32
                    // bits so each bad pair is logged once. Example: wave 2, index 1002 gives (2
                    // << 32) | 1002.
                    long invalidKey = ((long)waveIndex << 32) | (uint)attrRate[i];
                    if (m_szBloodBarInvalidAttrRateLogKeys.Add(invalidKey))
                        GHLog.Error($"Monster blood bar attr rate invalid. waveIndex={waveIndex}, attrIndex={attrRate[i]}, rate={addRate}. Ignore this rate.");
                    continue;
                }

                if (attrRate[i] == 1002)
                    hpRate = CombineBloodBarGridAttrRate(hpRate, addRate, waveIndex, 1002);
                else
                    armorRate = CombineBloodBarGridAttrRate(armorRate, addRate, waveIndex, 1003);
            }
        }

        /// <summary>
        /// Multiplies in 64 bits so large rates cannot overflow before the division. Example: 10000
        /// * 12000 / 10000 = 12000, then 12000 * 15000 / 10000 = 18000. A result of zero or above
        /// int.MaxValue is logged and the current rate is kept.
        /// </summary>
        private int CombineBloodBarGridAttrRate(int currentRate, int addRate, int waveIndex, int attrIndex)
        {
            long combinedRate = (long)currentRate * addRate / 10000L;
            if (combinedRate > 0 && combinedRate <= int.MaxValue)
                return (int)combinedRate;

            GHLog.Error($"Monster blood bar combined attr rate invalid. waveIndex={waveIndex}, attrIndex={attrIndex}, currentRate={currentRate}, addRate={addRate}, combinedRate={combinedRate}. Keep current rate.");
            return currentRate;
        }

        /// <summary>
        /// The key comes from the first match in this order: the owner monster's stage wave index
        /// from its creation data, the owner's small team id, then the zero-based current wave plus
        /// one. If none applies the key is 0, which the resolvers treat as unknown.
        /// </summary>
        private int ResolveSkillCallMonsterContextKey(TargetableObjectData ownerData)
        {
            if (ownerData is MonsterData monsterData && monsterData.m_pCreateData != null && monsterData.m_pCreateData.StageWaveIndex > 0)
            {
                return monsterData.m_pCreateData.StageWaveIndex;
            }
            if (ownerData != null && ownerData.m_nSmallTeamId > 0)
            {
                return ownerData.m_nSmallTeamId;
            }
            if (curMonsterWave >= 0)
            {
                return curMonsterWave + 1;
            }
            return 0;
        }

        /// <summary>
        /// Falls back to the key itself, which matches keys registered through the two-argument
        /// overload where key and wave are equal.
        /// </summary>
        private int ResolveSkillCallMonsterWaveIndex(int contextKey)
        {
            if (contextKey > 0 && m_skillCallContextWaveIndexes.TryGetValue(contextKey, out int waveIndex))
            {
                return waveIndex;
            }
            return contextKey;
        }

        /// <summary>
        /// A group id of 0 means no group context, and BuildSkillCallMonsterStageWaveAttr then
        /// skips group attributes.
        /// </summary>
        private int ResolveSkillCallMonsterGroupId(int contextKey)
        {
            if (contextKey > 0 && m_skillCallWaveGroupIds.TryGetValue(contextKey, out int groupId))
            {
                return groupId;
            }
            return 0;
        }

        /// <summary>
        /// Must run before InitFirstFAUnit and Initialize, since those read the node table, boss
        /// rooms and FA depth set here. It clears all skill-call wave context and the bar base, so
        /// anything registered earlier is lost.
        /// </summary>
        public void InitFAUMData(int m_nNLvlId, bool bInitFirstFA = true)
        {
            this.m_nMaxDepth = 1;
            CurLvlCfg = DRCPNFALvlCfg.GetCfgData(m_nNLvlId);
            this.m_nEIndex = -1;
            this.m_nFADepth = 1;
            this.curMonsterWave = 0;
            m_skillCallWaveGroupIds.Clear();
            m_skillCallContextWaveIndexes.Clear();
            m_nBloodBarBaseHpAttrRate = 0;
            m_nBloodBarBaseArmorAttrRate = 0;
            m_szBloodBarInvalidAttrRateLogKeys.Clear();
            InitMainRouteIndex();
            // In a four-player run with save data, the node table is rebuilt from the saved node
            // ids. Duplicate saved ids make Dictionary.Add throw.
            if (m_gamePlay.m_room.roomData.teamMode == (int)EnTeamMode.TT_Four && m_gamePlay.m_szSaveDataMgr.useSaveData)
            {
                RestoreBloodBarBaseAttrRateFromSave();
                m_szNodeInfo = new Dictionary<int, DRCPNFANCfg>();
                var saveMgr = m_gamePlay.m_szSaveDataMgr;
                foreach (var ssd in saveMgr.saveData.stageData.saveszFaElement)
                {
                    m_szNodeInfo.Add(ssd.saveFALvlId, DRCPNFANCfg.GetConfig(ssd.saveFALvlId));
                }
            }
            else
            {
                m_szNodeInfo = DRCPNFANCfg.GetLNData(m_nNLvlId);
            }

            SzNodeLoadType.Clear();
            SzBossRoomDepth.Clear();
            // Grows SzNodeLoadType so index depth - 1 exists and keeps the largest load type per
            // depth. Example: depth 1 with type 2 and depth 3 with type 1 give [2, 0, 1]. A node
            // depth below 1 would index out of range.
            foreach (var v in m_szNodeInfo)
            {
                if (v.Value.m_nTypeIndex == DRCPNFANCfg.FightBoss)
                {
                    if (!SzBossRoomDepth.Contains(v.Value.m_nDepth))
                        SzBossRoomDepth.Add(v.Value.m_nDepth);
                }
                this.m_nMaxDepth = Mathf.Max(this.m_nMaxDepth, v.Value.m_nDepth);
                while (v.Value.m_nDepth > SzNodeLoadType.Count)
                {
                    SzNodeLoadType.Add(0);
                }
                SzNodeLoadType[v.Value.m_nDepth - 1] = Mathf.Max(SzNodeLoadType[v.Value.m_nDepth - 1], v.Value.m_nLTypeIndex);
            }
            SzBossRoomDepth.Sort();
            // Runs after the boss depths and node table are complete, because boss node selection
            // reads m_szNodeInfo.
            InitBossRoom();

            if (m_gamePlay.m_room.roomData.teamMode == (int)EnTeamMode.TT_Four && m_gamePlay.m_szSaveDataMgr.useSaveData)
            {
                // The saved depth is capped at the maximum depth so a save cannot place the run
                // past the last node.
                m_nFADepth = Mathf.Min(m_gamePlay.m_szSaveDataMgr.saveData.stageData.saveFADepth, m_nMaxDepth);
            }
            if (bInitFirstFA)
                InitFirstFAUnit();
        }

        /// <summary>
        /// Both saved rates must be positive to be used. Otherwise the base is rebuilt from depth
        /// 1, wave 1, the same fallback used when saving.
        /// </summary>
        private void RestoreBloodBarBaseAttrRateFromSave()
        {
            var stageData = m_gamePlay.m_szSaveDataMgr.saveData?.stageData;
            if (stageData != null && stageData.saveBloodBarBaseHpAttrRate > 0 && stageData.saveBloodBarBaseArmorAttrRate > 0)
            {
                m_nBloodBarBaseHpAttrRate = stageData.saveBloodBarBaseHpAttrRate;
                m_nBloodBarBaseArmorAttrRate = stageData.saveBloodBarBaseArmorAttrRate;
                return;
            }

            GetBloodBarGridAttrRate(1, 1, out m_nBloodBarBaseHpAttrRate, out m_nBloodBarBaseArmorAttrRate);
            GHLog.Error($"Monster blood bar first-wave attr rate is missing in save. savedHpBaseRate={stageData?.saveBloodBarBaseHpAttrRate ?? 0}, savedArmorBaseRate={stageData?.saveBloodBarBaseArmorAttrRate ?? 0}. Rebuilt from stage 1 wave 1 config for legacy save.");
        }

        /// <summary>
        /// Only acts in FAUnitMode, and an already valid route on the room entity is kept. A saved
        /// 0 counts as missing and any other invalid value as an error, both becoming route 1.
        /// Without save data, Random.Range(1, 3) excludes its upper bound and yields 1 or 2.
        /// </summary>
        private void InitMainRouteIndex()
        {
            if (GameMode != GameMode.FAUnitMode)
                return;

            BattleRoomNetworkEntity room = m_gamePlay.m_room.m_pRoomNetworkEntity;
            int routeIndex = room.m_nMainRouteIndex;
            if (routeIndex == 1 || routeIndex == 2)
                return;

            bool readFromSave = m_gamePlay.m_room.roomData.teamMode == (int)EnTeamMode.TT_Four && m_gamePlay.m_szSaveDataMgr.useSaveData;
            if (readFromSave)
            {
                var stageData = m_gamePlay.m_szSaveDataMgr.saveData?.stageData;
                routeIndex = stageData != null ? stageData.saveMainRouteIndex : 0;
                if (routeIndex == 0)
                {
                    Fun.YJLog($"Main route index is missing in save. roomId={m_gamePlay.m_room.roomData.roomId}. Use route 1.");
                    routeIndex = 1;
                }
                else if (routeIndex != 1 && routeIndex != 2)
                {
                    Fun.YJErr($"Saved main route index is invalid. routeIndex={routeIndex}, roomId={m_gamePlay.m_room.roomData.roomId}. Use route 1.");
                    routeIndex = 1;
                }
            }
            else
            {
                routeIndex = UnityEngine.Random.Range(1, 3);
                Fun.YJLog($"Main route index generated. routeIndex={routeIndex}, roomId={m_gamePlay.m_room.roomData.roomId}");
            }

            room.Networkm_nMainRouteIndex = routeIndex;
        }

        /// <summary>
        /// Each boss node is first restored from the save and otherwise rolled fresh; nodes that
        /// produce nothing are dropped. The result is sorted by depth before it is published.
        /// m_szBossRoomScenes is cleared first so only this run's scene choices are cached.
        /// </summary>
        private void InitBossRoom()
        {
            m_szBossRoomScenes.Clear();

            var bossNodes = GetBossNodes();
            var bossRoomInfos = new List<BossRoomInfo>();
            List<BossRoomInfo> savedBossRoomInfos = null;

            bool readFromSave = m_gamePlay.m_room.roomData.teamMode == (int)EnTeamMode.TT_Four && m_gamePlay.m_szSaveDataMgr.useSaveData;
            if (readFromSave)
            {
                var stageData = m_gamePlay.m_szSaveDataMgr.saveData?.stageData;
                savedBossRoomInfos = stageData?.saveBossRoomInfos;
            }

            for (int i = 0; i < bossNodes.Count; i++)
            {
                var bossNode = bossNodes[i];
                var bossRoomInfo = TryRestoreBossRoomInfo(bossNode, savedBossRoomInfos);
                if (bossRoomInfo == null)
                    bossRoomInfo = CreateBossRoomInfo(bossNode);

                if (bossRoomInfo != null)
                    bossRoomInfos.Add(bossRoomInfo);
            }

            bossRoomInfos.Sort((left, right) => left.m_nDepth.CompareTo(right.m_nDepth));
            m_gamePlay.m_room.m_pRoomNetworkEntity.Networkm_szBossRoomInfos = bossRoomInfos;

            if (readFromSave)
            {
                int finishBossRoomNum = m_gamePlay.m_szSaveDataMgr.GetSaveBoosNum();
                // The restored finished-boss count is used only when the game is in reward mode
                // and the save was also made in reward mode; otherwise it is reset to 0.
                bool isRewardMode = m_gamePlay.IsRewardMode() && (m_gamePlay.m_szSaveDataMgr.saveData?.isRewardMode ?? false);
                m_gamePlay.m_room.roomData.finishBossRoomNum = isRewardMode ? finishBossRoomNum : 0;
                Fun.YJLog($"从存档恢复已完成首领数量。已完成数量={finishBossRoomNum}，奖励模式={isRewardMode}，房间Id={m_gamePlay.m_room.roomData.roomId}");
            }
        }

        /// <summary>
        /// Sorting by depth with Id as the tie-breaker gives a fixed order for nodes at the same
        /// depth, whatever the dictionary's enumeration order.
        /// </summary>
        private List<DRCPNFANCfg> GetBossNodes()
        {
            var bossNodes = new List<DRCPNFANCfg>();
            foreach (var node in m_szNodeInfo)
            {
                if (node.Value.m_nTypeIndex == DRCPNFANCfg.FightBoss)
                    bossNodes.Add(node.Value);
            }
            bossNodes.Sort((left, right) =>
            {
                int depthCompare = left.m_nDepth.CompareTo(right.m_nDepth);
                return depthCompare != 0 ? depthCompare : left.Id.CompareTo(right.Id);
            });
            return bossNodes;
        }

        /// <summary>
        /// A null result makes the caller roll the boss room fresh. That happens when nothing was
        /// saved, this node has no saved entry, or the saved scene id no longer resolves.
        /// </summary>
        private BossRoomInfo TryRestoreBossRoomInfo(DRCPNFANCfg bossNode, List<BossRoomInfo> savedInfos)
        {
            if (savedInfos == null || savedInfos.Count == 0)
                return null;

            var savedInfo = savedInfos.Find(item => item.m_nBossNodeID == bossNode.Id);
            if (savedInfo == null)
            {
                Fun.YJErr($"Saved main loading stage result is missing. bossNode={bossNode.Id}, depth={bossNode.m_nDepth}");
                return null;
            }

            var bossScene = DRCPNScene.GetConfig(savedInfo.m_nBossSceneID);
            if (bossScene == null)
            {
                Fun.YJErr($"Saved boss scene is invalid. bossNode={bossNode.Id}, sceneId={savedInfo.m_nBossSceneID}");
                return null;
            }

            // The saved scene is cached before the monster is checked, so GetCurrentNodeScene
            // reuses it even when the monster has to be replaced.
            m_szBossRoomScenes[bossNode] = bossScene;
            int monsterId = savedInfo.m_nMonsterID;
            // A saved monster counts as a boss only if it exists and has type 2. Otherwise one is
            // derived from the scene's waves again.
            if (!DRCPNMonster.m_szDict.TryGetValue(monsterId, out var monsterCfg) || monsterCfg.m_nType != 2)
            {
                Fun.YJErr($"Saved boss monster is invalid. bossNode={bossNode.Id}, sceneId={bossScene.Id}, monsterId={monsterId}");
                monsterId = GetBossMonsterId(bossNode, bossScene);
            }

            return new BossRoomInfo
            {
                m_nBossNodeID = bossNode.Id,
                m_nDepth = bossNode.m_nDepth,
                m_nMonsterID = monsterId,
                m_nBossSceneID = bossScene.Id,
                m_nFirstSceneID = Mathf.Max(0, savedInfo.m_nFirstSceneID),
                m_bCompleted = savedInfo.m_bCompleted
            };
        }

        /// <summary>
        /// The scene lookup first runs with m_bCheckCD set and, if nothing is found, again with it
        /// cleared. The field keeps whichever value was used last: true after a first-try success,
        /// false otherwise.
        /// </summary>
        private BossRoomInfo CreateBossRoomInfo(DRCPNFANCfg bossNode)
        {
            m_bCheckCD = true;
            var bossScene = bossNode.GetFARule(this, FARCheckUnlock, -1, null);
            if (bossScene == null)
            {
                m_bCheckCD = false;
                bossScene = bossNode.GetFARule(this, FARCheckUnlock, -1, null);
            }
            if (bossScene == null)
            {
                Fun.YJErr($"Boss scene config is missing. bossNode={bossNode.Id}, depth={bossNode.m_nDepth}");
                return null;
            }
            m_szBossRoomScenes[bossNode] = bossScene;

            return new BossRoomInfo
            {
                m_nBossNodeID = bossNode.Id,
                m_nDepth = bossNode.m_nDepth,
                m_nMonsterID = GetBossMonsterId(bossNode, bossScene),
                m_nBossSceneID = bossScene.Id,
                m_nFirstSceneID = 0,
                m_bCompleted = false
            };
        }

        /// <summary>
        /// Picks the first monster of type 2 among the waves for the scene's rule type. A result of
        /// 0 means no wave or no boss monster was found; that is logged and still stored.
        /// </summary>
        private int GetBossMonsterId(DRCPNFANCfg bossNode, DRCPNScene bossScene)
        {
            var wavesInfo = bossNode.GetFAMWaves(bossScene.m_nRType);
            if (wavesInfo == null || wavesInfo.m_szMWInfo == null || wavesInfo.m_szMWInfo.Length == 0)
            {
                Fun.YJErr($"Boss wave config is missing. bossNode={bossNode.Id}, sceneId={bossScene.Id}");
                return 0;
            }

            var monsterIds = wavesInfo.AllMonster();
            foreach (var monsterId in monsterIds)
            {
                if (DRCPNMonster.m_szDict.TryGetValue(monsterId, out var monsterCfg) && monsterCfg.m_nType == 2)
                {
                    return monsterId;
                }
            }

            Fun.YJErr($"Boss monster config is missing. bossNode={bossNode.Id}, sceneId={bossScene.Id}, wavesId={wavesInfo.Id}");
            return 0;
        }

        /// <summary>
        /// Returns cloned entries so the save cannot share objects with the networked list; a
        /// missing list gives an empty one.
        /// </summary>
        public List<BossRoomInfo> GetBossRoomInfosForSave()
        {
            var sourceInfos = m_gamePlay.m_room.m_pRoomNetworkEntity.m_szBossRoomInfos;
            var savedInfos = new List<BossRoomInfo>();
            if (sourceInfos == null)
            {
                Fun.YJErr($"Main loading stage result is null when saving. roomId={m_gamePlay.m_room.roomData.roomId}");
                return savedInfos;
            }

            foreach (var item in sourceInfos)
                savedInfos.Add(CloneBossRoomInfo(item));
            return savedInfos;
        }

        /// <summary>
        /// Stage i covers the depths after the previous boss up to and including boss i. Example:
        /// boss depths 5 and 10 place depth 7 in stage 1, whose range is 6 to 10. Only the first
        /// scene entered in a stage is kept. Depths past the last boss record nothing.
        /// </summary>
        private void RecordCurrentStageFirstScene()
        {
            if (CurFNode == null || CurURScn == null)
                return;

            var room = m_gamePlay.m_room.m_pRoomNetworkEntity;
            var bossRoomInfos = room.m_szBossRoomInfos;
            if (bossRoomInfos == null || bossRoomInfos.Count == 0)
                return;

            for (int stageIndex = 0; stageIndex < bossRoomInfos.Count; stageIndex++)
            {
                int minDepth = stageIndex == 0 ? 1 : bossRoomInfos[stageIndex - 1].m_nDepth + 1;
                var bossRoomInfo = bossRoomInfos[stageIndex];
                if (CurFNode.m_nDepth < minDepth || CurFNode.m_nDepth > bossRoomInfo.m_nDepth)
                    continue;

                if (bossRoomInfo.m_nFirstSceneID != 0)
                    return;

                // A fresh list of clones is assigned through the networked setter rather than
                // editing the shared entries.
                var updatedBossRoomInfos = new List<BossRoomInfo>(bossRoomInfos.Count);
                foreach (var item in bossRoomInfos)
                    updatedBossRoomInfos.Add(CloneBossRoomInfo(item));

                updatedBossRoomInfos[stageIndex].m_nFirstSceneID = CurURScn.Id;
                room.Networkm_szBossRoomInfos = updatedBossRoomInfos;
                return;
            }
        }

        /// <summary>
        /// Requires CurFNode to be non-null, since it is read for the lookup and the logs.
        /// Completing an already completed room does nothing.
        /// </summary>
        private void MarkCurrentBossRoomCompleted()
        {
            var room = m_gamePlay.m_room.m_pRoomNetworkEntity;
            var bossRoomInfos = room.m_szBossRoomInfos;
            if (bossRoomInfos == null || bossRoomInfos.Count == 0)
            {
                Fun.YJErr($"Boss room result is missing when completing node. bossNode={CurFNode.Id}, roomId={m_gamePlay.m_room.roomData.roomId}");
                return;
            }

            int index = bossRoomInfos.FindIndex(item => item.m_nBossNodeID == CurFNode.Id);
            if (index < 0)
            {
                Fun.YJErr($"Boss room result does not contain completed node. bossNode={CurFNode.Id}, roomId={m_gamePlay.m_room.roomData.roomId}");
                return;
            }
            if (bossRoomInfos[index].m_bCompleted)
                return;

            var updatedBossRoomInfos = new List<BossRoomInfo>(bossRoomInfos.Count);
            foreach (var item in bossRoomInfos)
                updatedBossRoomInfos.Add(CloneBossRoomInfo(item));

            updatedBossRoomInfos[index].m_bCompleted = true;
            room.Networkm_szBossRoomInfos = updatedBossRoomInfos;
        }

        /// <summary>
        /// Copies all six fields into a new instance, so edits to the copy leave the source
        /// unchanged.
        /// </summary>
        private static BossRoomInfo CloneBossRoomInfo(BossRoomInfo source)
        {
            return new BossRoomInfo
            {
                m_nBossNodeID = source.m_nBossNodeID,
                m_nDepth = source.m_nDepth,
                m_nMonsterID = source.m_nMonsterID,
                m_nBossSceneID = source.m_nBossSceneID,
                m_nFirstSceneID = source.m_nFirstSceneID,
                m_bCompleted = source.m_bCompleted
            };
        }

        /// <summary>
        /// Boss nodes reuse the scene fixed in InitBossRoom, so the scene entered matches the
        /// published boss room info. Other nodes roll a scene through the rule lookup on every
        /// call.
        /// </summary>
        private DRCPNScene GetCurrentNodeScene(DRCPNFANCfg node)
        {
            if (node == null)
                return null;

            if (m_szBossRoomScenes.TryGetValue(node, out var bossScene) && bossScene != null)
            {
                return bossScene;
            }
            return node.GetFARule(this, FARCheckUnlock, -1, null);
        }

        /// <summary>
        /// 初始化FA节点
        /// </summary>
        protected void InitFirstFAUnit()
        {
            // Clears the GM start node up front; only a successful UseGMNote sets it again.
            m_gamePlay.m_room.m_pRoomNetworkEntity.Networkm_nMainGMStartNodeID = 0;
            if (m_szNodeInfo.Count <= 0)
            {
                Fun.YJErr(string.Format("当前关卡节点信息为空 {0}", CurLvlCfg.Id));
                return;
            }
            // Takes the first node at m_nFADepth in the dictionary's enumeration order. If no node
            // matches, CurFNode keeps its earlier value.
            foreach (var v in m_szNodeInfo)
            {
                // The GM check runs inside the loop on every iteration before the depth filter.
                // When it succeeds, the GM node replaces normal selection and the save override
                // below is skipped.
                if (UseGMNote())
                {
                    return;
                }
                if (v.Value.m_nDepth != this.m_nFADepth)
                    continue;

                CurFNode = v.Value;
                CurURScn = GetCurrentNodeScene(CurFNode);
                // Without a scene the node is dropped, leaving CurFNode null so the save override
                // below is skipped.
                if (CurURScn == null)
                {
                    Fun.YJErr($"Current FA scene is missing. node={CurFNode.Id}, depth={CurFNode.m_nDepth}");
                    CurFNode = null;
                    break;
                }
                CurUnitMap = CurURScn.GetMpaInfo();
                CurMWaves = CurFNode.GetFAMWaves(CurURScn.m_nRType);
                CurNDepth = DRCPNFANDInfo.GetFADInfo(CurFNode.m_nLvlId, CurFNode.m_nDepth);
                RecordCurrentStageFirstScene();
                break;
            }
            // When the save was made at this same depth, the saved scene replaces the rolled one,
            // and the map and waves are rebuilt from it. CurNDepth is not touched because the node
            // is unchanged.
            if (CurFNode != null && m_gamePlay.m_room.roomData.teamMode == (int)EnTeamMode.TT_Four && m_gamePlay.m_szSaveDataMgr.useSaveData && m_gamePlay.m_szSaveDataMgr.saveData.stageData.saveFADepth == GetDepth())
            {
                CurURScn = DRCPNScene.GetCfgData(m_gamePlay.m_szSaveDataMgr.saveData.stageData.curScenceId);
                CurUnitMap = CurURScn.GetMpaInfo();
                CurMWaves = CurFNode.GetFAMWaves(CurURScn.m_nRType);
                RecordCurrentStageFirstScene();
            }
        }

        /// <summary>
        /// 使用GM节点
        /// </summary>
        protected bool UseGMNote()
        {
            // GM node selection never applies when resuming a four-player run from save.
            if (m_gamePlay.m_room.roomData.teamMode == (int)EnTeamMode.TT_Four && m_gamePlay.m_szSaveDataMgr.useSaveData)
                return false;
            // useGMNote holds a node id. An id missing from the table is logged and leaves
            // CurFNode null.
            if (m_gamePlay.m_room.roomData.useGMNote > 0)
            {
                m_szNodeInfo.TryGetValue(m_gamePlay.m_room.roomData.useGMNote, out DRCPNFANCfg noteInfo);
                CurFNode = noteInfo;
                if (CurFNode == null)
                {
                    Fun.YJErr("不存在的GM房间节点");
                    return false;
                }
                CurURScn = GetCurrentNodeScene(CurFNode);
                if (CurURScn == null)
                {
                    Fun.YJErr($"GM FA scene is missing. node={CurFNode.Id}, depth={CurFNode.m_nDepth}");
                    CurFNode = null;
                    return false;
                }
                CurUnitMap = CurURScn.GetMpaInfo();
                CurMWaves = CurFNode.GetFAMWaves(CurURScn.m_nRType);
                CurNDepth = DRCPNFANDInfo.GetFADInfo(CurFNode.m_nLvlId, CurFNode.m_nDepth);
                RecordCurrentStageFirstScene();
                m_gamePlay.m_room.m_pRoomNetworkEntity.Networkm_nMainGMStartNodeID = CurFNode.Id;
                return true;
            }
            return false;
        }


        //获取玩家进入副本的地点
        public override Vector3 GetPlayerPartnerPos(int nPos, int nPlayerCid)
        {
            // When players stay on the same map with a linked scene, they start where the partner
            // currently stands.
            if (IsSameMap && IsLinkedScn)
            {
                Partner partner = m_gamePlay.GetPartner();
                if (partner != null)
                    return partner.GetTSPos();
            }
            if (m_pCurSelRoom != null)
            {
                return m_pCurSelRoom.GetPlayerPartnerPos(nPos, nPlayerCid);
            }
            // The entrance is a point of the room's scene, which stands under the room's root (its height band).
            Vector3 ret = m_pFAURoot != null ? m_pFAURoot.transform.TransformPoint(m_pInPos) : (Vector3)m_pInPos;
            return ret;
        }

        public override float GetPlayerPartnerRot(int nPos, int nPlayerCid)
        {
            if (m_pCurSelRoom != null)
                return m_pCurSelRoom.GetPlayerPartnerRot(nPos, nPlayerCid);
            // The entrance point's fourth component is used as the rotation.
            return m_pInPos.w;
        }

        /// <summary>
        /// base.Initialize runs first, then pause UI, cooldowns and first-FA flags are reset and
        /// both the mode and room timers are armed before the scene is marked loaded. Map data is
        /// set up only if InitFirstFAUnit or UseGMNote already chose a map.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            PauseUIAbled = false;
            ClearCDInfo();
            m_bIsFirstFA = true;
            m_bGMFinished = false;

            this.LeftSec = GameModeMaxSec();
            StartLeftSec = LeftSec;

            CRLeftSec = GetRoomMaxSec();
            SetTimerWorkState(true);

            FUnitScnLoadOk();

            if (CurUnitMap != null)
                InitMapData(CurUnitMap.Id);
        }
    }
}
