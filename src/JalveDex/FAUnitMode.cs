/*
 * Runs a game mode that moves players through a chain of rooms (nodes) inside a level. It loads
 * each room's config, picks a scene for each following node, spawns transfer NPCs with their
 * activation objects, and adds talent-based extra death drops to some monsters. A room load goes
 * StartLoadRoom, then FUnitScnLoadOk, then LoadCfgResOk when a config prefab exists, then
 * LoadCfgDataOk and MonsterPreLoadOk. Transfers are built in order: LoadRACAsset and
 * InitNextFAScn, then LoadChangeRoomNpc and CreateCRACObj after any remaining wait, then
 * InitChangeRoomAC. The CurURScn, CurFNode and CurUnitMap setters copy their ids into the room
 * network entity.
 */
using Battle;
using Mirror;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TrueSync;
using UnityEngine;
using YooAsset;
using Debug = UnityEngine.Debug;

namespace JalveDex {
    public partial class FAUnitMode : GameBase {
        private int m_nBloodBarBaseHpAttrRate = 0;
        private int m_nBloodBarBaseArmorAttrRate = 0;
        private DRCPNGameAreaTarget dRCPNGameAreaTarget;
        protected TreasureMgr m_pTreasureMgr;
        /// <summary>
        /// 事件元素
        /// </summary>
        public EvtEleMgr m_evtEleMgr;
        /// <summary>
        /// RogueLite Fight Element
        /// </summary>
        public RPFightEleMgr m_rpfightEleMgr;

        private bool m_bStartDropCreated = false;
        /// <summary>
        /// Each inner list is read as [0] = drop config id and [1] = hit threshold, compared
        /// against a roll from 1 to AccTanlentPercentValue; the SBoss list below uses the same
        /// layout.
        /// </summary>
        private List<List<int>> m_szATCREMExDropInfo = new List<List<int>>();
        private List<List<int>> m_szATSBossExDropInfo = new List<List<int>>();
        private bool m_bPauseAbled = false;
        private const int MysteriousChestEleGroupId = 10301;
        private const int ChapterEliteSpawnDelayMs = 1000;

        public FAUnitMode(GamePlay gamePlay) : base(gamePlay) {
        }

        /// <summary>
        /// Only defence-force monsters that were not summoned (MonsterFrom.Call) qualify. Both type
        /// checks run, but a monster has one m_nType, so at most one of the CRE_MISSION and
        /// SUPER_BOSS lists applies.
        /// </summary>
        private void AddAccTalentExDropForMonster(Monster pMonster) {
            if (pMonster.GetForceType() != DefenceForce) { return; }
            if (pMonster.m_MonsterData.m_pCreateData.m_eMonsterFrom == MonsterFrom.Call) { return; }
            AccTalentCREMDrop(pMonster);
            AccTalentSBossDrop(pMonster);
        }

        //增加天赋Drop
        private void AddAccTalentDropForMonster(Monster pMonster, List<List<int>> szDropInfo) {
            Partner pPartner = m_gamePlay.GetPartner();
            for (int i = 0; i < szDropInfo.Count; i++) {
                // Random.Range(int, int) excludes its upper bound, so num is
                // 1..AccTanlentPercentValue; with 100, a threshold of 30 hits on rolls 1–30, i.e.
                // 30 in 100.
                int num = UnityEngine.Random.Range(0, AccTanlentPercentValue) + 1;
                if (szDropInfo[i][1] >= num) {
                    List<int[]> itemByDropCfg = pPartner.m_dropItemMgr.GetItemByDropCfg(
                        szDropInfo[i][0],
                        pPartner.m_pData.partnerCfgData.m_nExitDropIndex,
                        new System.Collections.Generic.List<int>(),
                        DropItemHelper.Reason.AccTalentExDrop
                    );
                    // Stays -1 when the drop id has no drop-module row; it is still written into
                    // each item record.
                    int nShowCfg = -1;
                    DRCPNDropModuleInfo pDrCfg = DRCPNDropModuleInfo.GetDropModelInfo(szDropInfo[i][0]);
                    if (pDrCfg != null) {
                        nShowCfg = pDrCfg.m_nShowCfgID;
                    }

                    // The show config lookup above runs even when the roll yields no items; this
                    // only skips adding records.
                    if (itemByDropCfg.Count <= 0) { continue; }
                    for (int j = 0; j < itemByDropCfg.Count; j++) {
                        // Record layout: the first three ints of the drop result, followed by the
                        // show config id.
                        int[] szItemDrop = new int[] { itemByDropCfg[j][0], itemByDropCfg[j][1], itemByDropCfg[j][2], nShowCfg };
                        pMonster.m_MonsterData.AddDeathDropItem(szItemDrop);
                    }
                }
            }
        }

        //增加视为CM的Miss Drop
        private void AccTalentCREMDrop(Monster pMonster) {
            if (pMonster.m_MonsterData.MonsterCfgData.m_nType != (int)MonsterType.CRE_MISSION) { return; }
            // An empty list returns before any roll.
            if (m_szATCREMExDropInfo.Count <= 0) { return; }
            AddAccTalentDropForMonster(pMonster, m_szATCREMExDropInfo);
        }

        private void AccTalentSBossDrop(Monster pMonster) {
            if (pMonster.m_MonsterData.MonsterCfgData.m_nType != (int)MonsterType.SUPER_BOSS) { return; }
            if (m_szATSBossExDropInfo.Count <= 0) { return; }
            AddAccTalentDropForMonster(pMonster, m_szATSBossExDropInfo);
        }

        /// <summary>
        /// Set false at the start of StartLoadRoom, so the pause UI is off while a room is loading.
        /// </summary>
        public bool PauseUIAbled {
            get {
                return this.m_bPauseAbled;
            }
            set {
                this.m_bPauseAbled = value;
            }
        }

        /// <summary>
        /// Derived modes can return false to make InitCRGACState do nothing.
        /// </summary>
        protected virtual bool ChangeRoomACActive => true;

        /// <summary>
        /// With bClearEntity, NPC creation is stopped before NPCs are destroyed, so none appear
        /// during the clear. Every partner's drops and the raycast cache of targetable objects are
        /// cleared with them. Loading then continues synchronously into FUnitScnLoadOk.
        /// </summary>
        protected void StartLoadRoom(bool bClearEntity = true) {
            PauseUIAbled = false;
            if (bClearEntity) {
                m_gamePlay.m_npcManager.StopNpcCreate();
                m_gamePlay.m_npcManager.DestroyAllNpc();
                foreach (Partner pPlayer in m_gamePlay.GetPartners()) {
                    pPlayer.m_dropItemMgr.ClearAll();
                }
                m_gamePlay.m_tsRayCast.ClearCacheTargetableObj();
            }
            FUnitScnLoadOk();
        }

        /// <summary>
        /// With no config path, the root object itself serves as the config object; either branch
        /// ends in LoadCfgDataOk.
        /// </summary>
        protected void FUnitScnLoadOk() {
            InitSceneInstance();
            string strCfg = CurURScn.GetScnCfgPath();
            if (!string.IsNullOrEmpty(strCfg)) {
                AssetHandle handle = YooAssetCounter.LoadAssetSync(strCfg);
                LoadCfgResOk(handle);
            }
            else {
                Fun.YJLog("未配置场景配置预设，使用场景上的配置");
                m_pCfgObj = m_pFAURoot;
                LoadCfgDataOk();
            }
        }

        private void LoadCfgResOk(AssetHandle handle) {
            // The config prefab is parented under the root and its local pose reset, so its
            // contents sit relative to the root.
            m_pCfgObj = handle.InstantiateSync(m_pFAURoot.transform);
            m_pCfgObj.transform.SetLocalPositionAndRotation(Vector3.zero, Quaternion.identity);
            // Unity appends "(Clone)" to instantiated names; removing it makes the name match the
            // asset.
            m_pCfgObj.name = m_pCfgObj.name.Replace("(Clone)", "");
            LoadCfgDataOk();
        }

        private void LoadCfgDataOk() {
            Fun.YJLog($"LoadCfgDataOk if first FA {m_bIsFirstFA}");
            // The level config components are filled from the rows of the room's scene.
            BDCfg.LoadAll(m_pCfgObj, CurURScn.Id);
            // Runs after BDCfg.LoadAll, so scene info is built from the config that was just
            // filled.
            InitFAScnInfo();
            MonsterPreLoadOk();
        }

        private void MonsterPreLoadOk() {
            Fun.YJLog($"MonsterPreLoadOK");
            // The first room load only clears the flag; every later load calls
            // InitCurFAUnitInfo(true).
            if (m_bIsFirstFA) {
                m_bIsFirstFA = false;
            }
            else InitCurFAUnitInfo(true);
        }

        /// <summary>
        /// Adds each player from the room data using the agent found by uid, and logs a snapshot
        /// after each one.
        /// </summary>
        protected void CreateFightPartner() {
            Battle.BattleRoomData room = m_gamePlay.m_room.roomData;
            foreach (var i in m_gamePlay.m_room.roomData.players) {
                RoomPlayerData uProfileMap = i.Value;
                Partner pPartner = m_gamePlay.m_room.playerAgents[uProfileMap.uid];
                m_gamePlay.AddPlayer(uProfileMap, pPartner);
                RoomSnapshotLogger.LogSnapshot("AfterPlayerEnter", m_gamePlay.m_room);
                // Energy is charged only in team mode 1 with rewards on, when the current game is
                // an FAUnitMode other than OrchardWarMode that has a fixed space config.
                if (room.teamMode == 1 && room.haveNotReward == 0
                    && m_gamePlay.m_game is not null and not OrchardWarMode and FAUnitMode g
                    && g.CurFixSPCfg is not null) {
                    int playerSaveBossNum = m_gamePlay.m_szSaveDataMgr.GetSaveBoosNum();
                    // Charges for bosses not covered by the save: 3 bosses, 1 saved, RoomCost 10
                    // gives (3-1)*10 = 20. A result of zero or less sends nothing.
                    int costEnergy = (g.CurFixSPCfg.m_szBossNum - playerSaveBossNum) * g.CurFixSPCfg.RoomCost;
                    if (costEnergy > 0) {
                        Battle.RpcService.BattleMgrClient.Instance.SSSyncBattleSettleCostEnergy(m_gamePlay, uProfileMap.uid, costEnergy);
                    }
                }
            }
        }

        /// <summary>
        /// 清除农场空间
        /// </summary>
        private void ClearCRACObj() {
            // Both timers are cancelled first, so a pending CreateCRACObj or InitChangeRoomAC
            // cannot run against the lists being cleared.
            m_gamePlay.m_timer.Cancel(m_nRAcDealyTimer);
            m_gamePlay.m_timer.Cancel(m_nRAcObjDealyTimer);
            ClearRoomTransferNpc();
            for (int i = 0; i < m_pAcList.Count; i++) m_pAcList[i]?.CloseTiShi(false);
            m_pAcList.Clear();
            for (int i = 0; i < m_szNewACObjes.Count; i++) UnityEngine.Object.Destroy(m_szNewACObjes[i]);
            m_szNewACObjes.Clear();
            m_szNodeACInfo.Clear();
            m_szNextNodeScn.Clear();
            m_szUnlockGameAC.Clear();
            // Clearing the key set lets the next room create transfer NPCs for the same node pairs
            // again.
            m_szCreatedRoomNpcKeys.Clear();
        }

        /// <summary>
        /// Destroys up to three transfer NPC ids; the inequality checks stop the same id from being
        /// destroyed twice. Nothing happens while no scene is set.
        /// </summary>
        private void ClearRoomTransferNpc() {
            if (CurURScn == null) return;

            m_gamePlay.m_npcManager.DestroyRoomNpcByNpcID(CurURScn.m_nOutEId);
            if (CurURScn.m_nSThemeOEId != CurURScn.m_nOutEId) m_gamePlay.m_npcManager.DestroyRoomNpcByNpcID(CurURScn.m_nSThemeOEId);
            if (CurURScn.m_nSMapOEId != CurURScn.m_nOutEId && CurURScn.m_nSMapOEId != CurURScn.m_nSThemeOEId) m_gamePlay.m_npcManager.DestroyRoomNpcByNpcID(CurURScn.m_nSMapOEId);
        }

        /// <summary>
        /// 创建农场空间的传送机关
        /// </summary>
        protected virtual void CreateCRACObj(int npcID) {
            Fun.YJLog($"Init Next Out amount {CurFNode.m_szNextInfo.Count} for node {CurFNode.Id}");
            List<int> pNLIDList = new List<int>();
            for (int i = 0; i < CurFNode.m_szNextInfo.Count; i++) {
                DRCPNFANCfg pFNode = m_szNodeInfo[CurFNode.m_szNextInfo[i][0]];
                m_szNextNote[pFNode] = CurFNode.m_szNextInfo[i][2];
                Vector3 vOutRotationDir = Vector3.zero;
                Vector4 vBXPos = RuleCfg.GetCfgGBoxPox(ref vOutRotationDir);
                m_pRWBXPos = m_pFAURoot.transform.TransformPoint(vBXPos);
                // Needs InitNextFAScn to have run for this node; LoadRACAsset makes that call
                // before any NPC is loaded.
                if (!m_szNextNodeScn.TryGetValue(pFNode, out DRCPNScene pNextScn) || pNextScn == null) {
                    Fun.YJErr($"Next node {pFNode.Id} has no cached scene. Check InitNextFAScn.");
                    continue;
                }
                // Rewritten for each next node, so with several nodes the networked values are
                // those of the last entry that has a cached scene.
                m_gamePlay.m_room.m_pRoomNetworkEntity.Networkm_nNextFANConfig = pFNode.Id;
                m_gamePlay.m_room.m_pRoomNetworkEntity.Networkm_nNextSceneID = pNextScn.Id;

                int index = DRCPNNpcInfo.GetConfig(npcID).m_szNpcSvr[0];
                // The key is "current:next", e.g. "5:8". It leaves out npcID, so a later call with
                // another npc id skips pairs that were already created.
                string roomNpcKey = $"{CurFNode.Id}:{pFNode.Id}";
                if (!m_szCreatedRoomNpcKeys.Add(roomNpcKey)) {
                    Fun.YJLog($"Skip duplicate room npc {roomNpcKey} npcID {npcID}");
                    continue;
                }
                if (CanCreatNpc(npcID)) {
                    m_gamePlay.m_npcManager.CreateNpc_Room(npcID, (Vector3)vBXPos, vOutRotationDir, index, pFNode);
                    bool fromStart = true;
                    // fromStart becomes false only when resuming a team battle from a mid-battle
                    // save made at this same depth.
                    if (m_gamePlay.m_room.roomData.teamMode == (int)TeamMode.TEAM
                        && m_gamePlay.m_szSaveDataMgr.useSaveData
                        && m_gamePlay.m_szSaveDataMgr.saveData.saveState == (int)BattleSaveState.BattleSaveStateMiddle
                        && m_gamePlay.m_szSaveDataMgr.saveData.stageData.saveFADepth == GetDepth()) {
                        fromStart = false;
                    }
                    // Transfer is allowed only once no box-wait ids remain.
                    m_gamePlay.m_npcManager.ChangeCanTransfer(m_szBXWaitGAIds.Count <= 0, fromStart);
                    Fun.YJLog($"Next out index {CurFNode.m_szNextInfo[i][1]}");
                    // Turns the 1-based exit into a 0-based index. The duplicate report ignores
                    // index 0, so a repeated exit 1 is not logged; m_szOutInfo stores the 1-based
                    // value again.
                    int index02 = CurFNode.m_szNextInfo[i][1] - 1;
                    if (pNLIDList.Contains(index02) && index02 > 0) {
                        Fun.YJErr($"关卡{CurFNode.m_nLvlId} 战斗箱庭节点 {CurFNode.Id} 配置了重复的箱庭的出口 {CurFNode.m_szNextInfo[i][1]}");
                    }
                    pNLIDList.Add(index02);
                    m_szOutInfo[pFNode] = index02 + 1;
                }
                // m_szNextNote is written before the skip checks, so this count includes nodes
                // that were skipped.
                Fun.YJLog($"Next Out amount {m_szNextNote.Count}");
            }
        }

        /// <summary>
        /// Map type filter: the same-type flag passes the current type id, the different-type flag
        /// its negative (type 4 gives 4 or -4), and neither gives 0. The same-type flag wins when
        /// both are set.
        /// </summary>
        protected virtual DRCPNScene GetNextFANodeScene(DRCPNFANCfg pFANode) {
            int nMapType = 0;
            if (pFANode.m_bSameMapType) nMapType = CurURScn.MapTypeId;
            else if (pFANode.m_bDifferentMapType) nMapType = -CurURScn.MapTypeId;
            return pFANode.GetFARule(this, FARCheckUnlock, CurURScn.MapId, CurURScn.m_szLinkScn, nMapType);
        }

        /// <summary>
        /// Rebuilds, for every next node, the scene it will use and the AC asset id for the
        /// transfer. Preset boss-room scenes are used as they are. Other nodes get a rule-based
        /// pick with the CD check, then a retry without it.
        /// </summary>
        protected void InitNextFAScn() {
            m_szNextNodeScn.Clear();
            m_szNodeACAsset.Clear();

            for (int i = 0; i < CurFNode.m_szNextInfo.Count; i++) {
                // Reset to true for each node, so every node's first try runs with the CD check
                // on.
                m_bCheckCD = true;
                DRCPNFANCfg pFANode = m_szNodeInfo[CurFNode.m_szNextInfo[i][0]];
                DRCPNScene pNextScene = null;
                if (m_szBossRoomScenes.ContainsKey(pFANode)) {
                    pNextScene = m_szBossRoomScenes[pFANode];
                }
                else {
                    pNextScene = GetNextFANodeScene(pFANode);
                }
                if (pNextScene == null) {
                    m_bCheckCD = false;
                    Fun.YJLog("These is no Scene don't in CD limit.");
                    pNextScene = GetNextFANodeScene(pFANode);
                }
                if (pNextScene == null) {
                    Fun.YJErr($"下一个节点：{pFANode.Id}无法随机到合法场景,请检查下相关配置！");
                    // Returns immediately, so next nodes after this one get no scene or asset
                    // entry.
                    return;
                }
                // Dictionary.Add throws on a duplicate key, so each next node may appear only once
                // in m_szNextInfo.
                m_szNextNodeScn.Add(pFANode, pNextScene);
                bool bSameMap = pNextScene.MapId == CurURScn.MapId;
                bool bLinkMap = CurURScn.IsLinkScn(pNextScene.Id);
                bool bSameMapType = CurURScn.MapTypeId == pNextScene.MapTypeId;
                // The asset id depends on how the next scene relates to the current one: same map,
                // same map type, or a linked scene.
                m_szNodeACAsset.Add(pFANode, CurURScn.GetACAsset(bSameMap, bSameMapType, bLinkMap));
            }
        }

        private void LoadRACAsset() {
            UnityEngine.Debug.Log("LoadRACAsset");
            InitNextFAScn();
            List<int> pNLIDList = new List<int>();
            m_szNodeACInfo.Clear();
            m_szUnlockGameAC.Clear();

            // Each distinct asset id is loaded once, even when several next nodes share it.
            foreach (var item in m_szNodeACAsset) {
                if (pNLIDList.Contains(item.Value)) {
                    continue;
                }
                pNLIDList.Add(item.Value);
                LoadChangeRoomNpc(item.Value);
            }
        }

        private void LoadChangeRoomNpc(int npcID) {
            Fun.YJLog($"LoadChangeRoomNpc/{npcID}");

            if (m_pFAURoot == null) return;
            // Remaining wait = DIAMOND_BROKEN_MIL_SEC minus the ms since the last DiamondBroked;
            // with a 2000 ms constant and a break 1200 ms ago, creation is delayed 800 ms.
            long nLeftMilSec = DIAMOND_BROKEN_MIL_SEC - (int)(Fun.GetServerDate() - m_dDiamondBrokeTime).TotalMilliseconds;
            Fun.YJLog($"Left mil sec {nLeftMilSec}");
            if (nLeftMilSec <= 0) {
                CreateCRACObj(npcID);
                m_gamePlay.m_timer.Cancel(m_nRAcDealyTimer);
                // Cancelling before rescheduling keeps at most one pending InitChangeRoomAC; the
                // delay constant is in seconds and is converted to ms.
                m_nRAcDealyTimer = m_gamePlay.m_timer.DelayMilliseconds((int)(CHANGE_ROOM_AC_DEALY_SCE * 1000), () => InitChangeRoomAC());
            }
            else {
                m_gamePlay.m_timer.Cancel(m_nRAcObjDealyTimer);
                m_nRAcObjDealyTimer = m_gamePlay.m_timer.DelayMilliseconds((int)nLeftMilSec, () => {
                    CreateCRACObj(npcID);
                    m_gamePlay.m_timer.Cancel(m_nRAcDealyTimer);
                    m_nRAcDealyTimer = m_gamePlay.m_timer.DelayMilliseconds((int)(CHANGE_ROOM_AC_DEALY_SCE * 1000), () => InitChangeRoomAC());
                });
            }
        }

        private void InitChangeRoomAC() {
            // Pairs AC objects with next nodes by position, so m_szNewACObjes must follow
            // m_szNextInfo order. Extras on either side are ignored.
            int nMinNum = Mathf.Min(m_szNewACObjes.Count, CurFNode.m_szNextInfo.Count);
            for (int i = 0; i < nMinNum; i++) {
                GameObject pAcObj = m_szNewACObjes[i];
                DRCPNFANCfg pFANode = m_szNodeInfo[CurFNode.m_szNextInfo[i][0]];
                // Nodes already bound are skipped, so a repeated timer callback does not rebind
                // them.
                if (m_szNodeACInfo.ContainsKey(pFANode)) {
                    continue;
                }
                m_szNodeACInfo.Add(pFANode, pAcObj);
                GameAcConfig gameAcCfg = pAcObj.GetComponent<GameAcConfig>();
                var gameAcMgr = pAcObj.GetOrAddComponent<GameAcCfgMgr>();
                gameAcMgr.SetData(pAcObj, gameAcCfg);
                InitCRGACState(pAcObj, pFANode, true);
            }
        }

        /// <summary>
        /// With bAddREnter, starts and opens the first configured AC with NextFAAction as its
        /// callback. It is tracked in m_pAcList so ClearCRACObj can close it. AddOpenAc runs in
        /// both cases, but nothing runs when ChangeRoomACActive is false.
        /// </summary>
        protected virtual void InitCRGACState(GameObject pAcObj, DRCPNFANCfg pFANode, bool bAddREnter = false) {
            if (!ChangeRoomACActive) return;
            GameAcConfig gameAcCfg = pAcObj.GetComponent<GameAcConfig>();
            var gameAcMgr = pAcObj.GetOrAddComponent<GameAcCfgMgr>();
            if (bAddREnter) {
                GameAcBase pACObj = gameAcMgr.OnSatrt(gameAcCfg.m_szAllGameAc[0].nNum, NextFAAction, pFANode);
                gameAcMgr.OnOpenAc(new List<int> { gameAcCfg.m_szAllGameAc[0].nNum });
                m_pAcList.Add(pACObj);
            }
            gameAcMgr.AddOpenAc();
        }

        /// <summary>
        /// Returns a new list, which is empty when no wave data is set.
        /// </summary>
        public List<int> WillGenMonster() {
            List<int> mids = new();
            if (CurMWaves != null) {
                mids.AddRange(CurMWaves.AllMonster());
            }
            return mids;
        }

        public void SetEnterNCB(Action pAB) {
            m_pNEnterCallBack = pAB;
        }

        /// <summary>
        /// Stores server time; LoadChangeRoomNpc measures its remaining wait from this moment.
        /// </summary>
        public void DiamondBroked() {
            m_dDiamondBrokeTime = Fun.GetServerDate();
        }

        /// <summary>
        /// Returns the position set by the latest CreateCRACObj, or zero when the current node has
        /// no box.
        /// </summary>
        public bool HasRewordBoxPos(ref Vector3 pos) {
            bool bHasRewordBox = CurFNode.HaveBX();
            pos = bHasRewordBox ? m_pRWBXPos : Vector3.zero;
            return bHasRewordBox;
        }

        public DRCPNFixTimeSpace CurFixSPCfg { get; protected set; } = null;
        public FAUnitGMCfg CurGMCfg { get; protected set; } = null;
        public FAURuleCfg RuleCfg { get; protected set; } = null;
        public bool CurRoomFinished { get; protected set; } = false;
        public List<int> SzNodeLoadType { get; protected set; } = new List<int>();

        /// <summary>
        /// A null scene publishes id 0.
        /// </summary>
        public DRCPNScene CurURScn {
            get => _curURScn;
            set {
                _curURScn = value;
                m_gamePlay.m_room.m_pRoomNetworkEntity.Networkm_nCurURSceneID = _curURScn?.Id ?? 0;
            }
        }

        public GameObject m_pFAURoot { get; protected set; }
        public override int CurScnId => CurURScn?.Id ?? 0;
        public override GameMode GameMode => GameMode.FAUnitMode;
        /// <summary>
        /// Reads CurGMCfg.Id, so InitFixTimeSpace must have set the config first.
        /// </summary>
        public override int GameLvl => CurGMCfg.Id;

        protected virtual bool AutoCreateNREnter => true;

        public DRCPNFANCfg CurFNode {
            get => _curFNode;
            protected set {
                _curFNode = value;
                // A null node publishes id 0.
                m_gamePlay.m_room.m_pRoomNetworkEntity.Networkm_nCurFNodeID = _curFNode == null ? 0 : _curFNode.Id;
                if (_curFNode != null
                    && m_gamePlay.m_room.m_pRoomNetworkEntity.m_nMainGMStartNodeID > 0
                    && m_gamePlay.m_room.m_pRoomNetworkEntity.m_nMainGMStartNodeID != _curFNode.Id) {
                    // Clear it as soon as routing moves to a different node.
                    m_gamePlay.m_room.m_pRoomNetworkEntity.Networkm_nMainGMStartNodeID = 0;
                }
            }
        }

        public DRCPNMapInfo CurUnitMap {
            get => _curUnitMap;
            protected set {
                _curUnitMap = value;
                m_gamePlay.m_room.m_pRoomNetworkEntity.Networkm_nCurUnitMapID = _curUnitMap == null ? 0 : _curUnitMap.Id;
            }
        }
        /// <summary>
        /// Starts at construction time, until DiamondBroked overwrites it.
        /// </summary>
        protected DateTime m_dDiamondBrokeTime = DateTime.Now;
        protected int m_nORPIndex = 0;
        public override ForceType DefenceForce => ForceType.Force1;
        public virtual int CurStage => CurFixSPCfg.Id;

        /// <summary>
        /// Timer handles for the delayed AC init and NPC creation; ClearCRACObj and
        /// LoadChangeRoomNpc cancel them.
        /// </summary>
        long m_nRAcDealyTimer = 0;
        long m_nRAcObjDealyTimer = 0;
        protected List<GameAcBase> m_pAcList = new List<GameAcBase>();
        Vector4 m_pInPos = Vector4.zero;
        Vector3 m_pInRot = Vector3.zero;
        Action m_pNEnterCallBack = null;
        protected List<GameObject> m_szNewACObjes = new List<GameObject>();
        /// <summary>
        /// These node-keyed maps hold data for the current room only and are rebuilt or cleared on
        /// each change.
        /// </summary>
        protected Dictionary<DRCPNFANCfg, DRCPNScene> m_szNextNodeScn = new Dictionary<DRCPNFANCfg, DRCPNScene>();
        protected Dictionary<DRCPNFANCfg, int> m_szNextNote = new Dictionary<DRCPNFANCfg, int>();
        protected Dictionary<DRCPNFANCfg, int> m_szNodeACAsset = new Dictionary<DRCPNFANCfg, int>();
        protected Dictionary<DRCPNFANCfg, GameObject> m_szNodeACInfo = new Dictionary<DRCPNFANCfg, GameObject>();
        Dictionary<DRCPNFANCfg, int> m_szOutInfo = new Dictionary<DRCPNFANCfg, int>();
        protected Dictionary<DRCPNFANCfg, GameAcBase> m_szUnlockGameAC = new Dictionary<DRCPNFANCfg, GameAcBase>();
        private readonly HashSet<string> m_szCreatedRoomNpcKeys = new HashSet<string>();

        /// <summary>
        /// Scenes set here take priority over the rule-based pick in InitNextFAScn.
        /// </summary>
        protected Dictionary<DRCPNFANCfg, DRCPNScene> m_szBossRoomScenes = new Dictionary<DRCPNFANCfg, DRCPNScene>();
        /// <summary>
        /// Set true by InitFixTimeSpace and passed as the unlock-check argument to GetFARule.
        /// </summary>
        protected bool FARCheckUnlock = false;
        public DRCPNFALvlCfg CurLvlCfg = null;
        public Dictionary<int, DRCPNFANCfg> m_szNodeInfo = new Dictionary<int, DRCPNFANCfg>();
        public List<int> SzBossRoomDepth = new List<int>();
        protected int m_nMaxDepth = 1;
        private DRCPNScene _curURScn = null;
        private DRCPNFANCfg _curFNode = null;
        private DRCPNMapInfo _curUnitMap = null;
        protected long m_nLGTimer = 0;
        protected DRCPNFAMWInfo CurMWaves = null;
        public int curMonsterWave = -1;
        protected DRCPNFANDInfo CurNDepth = null;
        protected int m_nFADepth = 1;
        protected int m_nEIndex = 0;
        private readonly Dictionary<int, int> m_skillCallWaveGroupIds = new Dictionary<int, int>();
        private readonly Dictionary<int, int> m_skillCallContextWaveIndexes = new Dictionary<int, int>();
        private readonly HashSet<long> m_szBloodBarInvalidAttrRateLogKeys = new HashSet<long>();

        private int CSM_CLOSE_MIL_SEC = 1300;
        private int CHANGE_MAP_MIL_SEC = 1500;

        protected bool bChangeFaUint = false;
        bool IsLinkedScn = false;
        bool IsSameMap = false;
        bool IsSameMapType = false;

        protected bool m_bGMFinished = false;
        public FAUnitMode.GFReason m_nGameReason = GFReason.FROCE_QUIT;
        protected bool m_bIsFirstFA = true;
        public int MaxReChangeTimes { get; protected set; } = 0;
        protected bool m_bShowStartCT = true;
        bool m_bCheckCD = false;
        bool m_bNextFARequested = false;
        bool m_bEnteringNextFA = false;
        bool m_bWaitingSaveExitChoice = false;
        protected bool m_bGFinished = false;
        protected bool m_bReliveState = false;
        protected FAUnitMode.GFReason m_eFReaon = FAUnitMode.GFReason.DUTY_FAILED;

        protected float m_fWinTimeScale = 0.5f;
        private int m_nPayTwice = 1;
        private RewardEnergyPreCostState m_rewardEnergyPreCostState = RewardEnergyPreCostState.NotStarted;
        private int m_rewardEnergyPreCost = 0;
        private long m_nRepetTimer = 0;

        private GameObject m_pCfgObj = null;

        public FAUintFPCtrl m_pCRulePCtrl = null;
        public List<WeaponItemData> FinalyBulletData { get; protected set; } = new List<WeaponItemData>();
        public PartnerData FinalyFPartnerData { get; protected set; } = null;
        public long TotalHurt { get; protected set; } = 0;
        public long MaxHurt { get; protected set; } = 0;
        public int GetMBExp { get; protected set; } = 0;
        public int GetAccExp { get; protected set; } = 0;

        protected Vector3 m_pLastMDPos = Vector4.zero;
        protected long m_nRetUITimer = 0;
        protected long m_pLeftTimeCounter = 0;
        public float LeftSec { get; protected set; } = 0;
        protected float StartLeftSec = 0;
        protected long m_pNodeEndTimer = 0;
        public float CRLeftSec { get; protected set; } = 0;
        protected long m_pGameEndTimer = 0;
        protected bool m_bTimerWork = false;
        private float m_fPrevTime = 0;
        private DRCPNFANCfg m_pNextTagNode = null;
        private DRCPNScene m_pNextTagScn = null;
        protected Vector3 m_pRWBXPos = Vector3.zero;
        protected DateTime m_pStartTime = DateTime.Now;
        protected List<int> m_szBXWaitGAIds = new List<int>();
        private List<TargetableObjectData> m_szPCallObjs = new List<TargetableObjectData>();
        /// <summary>
        /// Null until a target node is set and an AC object is bound to it.
        /// </summary>
        public GameObject TagNodeAcObj => (m_pNextTagNode != null && m_szNodeACInfo.ContainsKey(m_pNextTagNode)) ? m_szNodeACInfo[m_pNextTagNode] : null;
        protected virtual int CfgNodeId => CurFixSPCfg.m_nNLvlId;
        private const int EnrageEffectAttachPoint = 99;

        bool isGm = false;
        /// <summary>
        /// Sets the same config as both the fixed-space and the game config, publishes its id,
        /// turns on unlock checking, and then initialises from the config's level node id.
        /// </summary>
        public void InitFixTimeSpace(DRCPNFixTimeSpace pCurCfg, string sVerStr) {
            CurFixSPCfg = pCurCfg;
            CurGMCfg = pCurCfg;
            this.m_gamePlay.m_room.m_pRoomNetworkEntity.Networkm_nFixSpaceID = pCurCfg.Id;
            FARCheckUnlock = true;
            InitFAUMData(CurFixSPCfg.m_nNLvlId);
        }
        bool isActiveSave = false;

        protected List<int> m_szAllAreaAc = new List<int>();

        private int m_nWaitEndCTGId = -1;

        private int m_nWaitStartCTGId = -1;
        public Dictionary<int, List<EleGroupInfo>> m_szGetEles = new Dictionary<int, List<EleGroupInfo>>();
        Dictionary<int, int> FinishedGroupEles = new Dictionary<int, int>();
        private List<EleGroupInfo> m_szWaitEles = new List<EleGroupInfo>();
        Dictionary<int, int> m_szFinishedEleInfo = new Dictionary<int, int>();
        Dictionary<int, long> m_szCEleTimer = new Dictionary<int, long>();
        Dictionary<int, int> m_szGenEleInfo = new Dictionary<int, int>();
        Dictionary<int, int> m_szGKillMonsterInfo = new Dictionary<int, int>();
        Dictionary<int, float> m_szWEleSTimer = new Dictionary<int, float>();
        Dictionary<NpcData, EleGroupInfo> m_szEleNpc = new Dictionary<NpcData, EleGroupInfo>();
        Dictionary<FARPCtrl, FAURuleCfg.HRPosInfo> m_szHRPosInfo = new Dictionary<FARPCtrl, FAURuleCfg.HRPosInfo>();
        List<int> m_szFinishedNpc = new List<int>();
        Dictionary<NpcData, ArrayList> m_szNpcCustomData = new Dictionary<NpcData, ArrayList>();
        bool m_bChapterEleInfoReady = false;
        Dictionary<int, Dictionary<int, int>> m_szExtraMChestApplied = new Dictionary<int, Dictionary<int, int>>();
        bool m_bChapterEliteInProgress = false;
        private Dictionary<int, HashSet<int>> m_szChapterEliteApplied = new Dictionary<int, HashSet<int>>();
        private Dictionary<int, List<TrueSync.MonsterData>> m_szChapterEliteMonsters = new Dictionary<int, List<TrueSync.MonsterData>>();
        private List<long> m_szChapterEliteSpawnTimers = new List<long>();
        protected FARPCtrl m_pCurSelRoom = null;
        protected string m_sCurMRScn = "";
        int m_nSameRuleTimes = 1;
        protected bool m_bIgnoreRefUI = false;
        ArrayList m_szRoomGameInfo = new ArrayList();
        protected bool m_bIsReChagne = false;
        public Dictionary<int, int> PlayerLRChangeInfo = new Dictionary<int, int>();
        private List<string> m_szActiveScn = new List<string>();
        private bool m_pTimePaused = false;

        private readonly Dictionary<int, int> m_szMonsterEnrageLevels = new Dictionary<int, int>();
        private bool m_bEnrageInitialized = false;
        private int m_nEnrageLevel = 0;
        private int[] m_szCDAddAtrrs = null;
        private Dictionary<int, int> m_szMapCDTimes = new Dictionary<int, int>();
        private Dictionary<int, int> m_szMapUseTimes = new Dictionary<int, int>();
        private Dictionary<int, int> m_szScnCDTimes = new Dictionary<int, int>();
        private Dictionary<int, int> m_szScnUseTimes = new Dictionary<int, int>();
    }
}
