/*
 * Runs a run room by room: it loads each room's scene, places the partner's summons, and builds
 * the room's rules, timer, elements and save state, then moves to the next node once the room is
 * won. GameStart resets run state, restores saved progress when team mode is 1 and save data is in
 * use, and opens the first room through InitCurFAUnitInfo. A finished room reaches FCurFARule.
 * NextFAAction records the chosen next node and scene and may first wait for an extraction group,
 * which CTGEnd picks up. PlayChangeRoomEff and OnCmdPlayChangeRoomEff then take a delayed, direct
 * or repositioned path into EnterToNextFA, which tears down the old room and loads the new one.
 * The flags m_bNextFARequested, m_bEnteringNextFA and m_bWaitingSaveExitChoice stop repeated
 * requests, and InitRoomProcess clears them for every new room.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Text;
using Cysharp.Threading.Tasks;
using TrueSync;

namespace JalveDex
{

    public partial class FAUnitMode : GameBase
    {
        // 如果需要加载场景直接用下面这句
        protected void InitSceneInstance()
        {
            // Once the rule controller exists the room is already running, so the loaded scene is
            // left alone until ClearCurFAInfo destroys the controller.
            if (m_pCRulePCtrl != null) return;
            m_sCurMRScn = CurUnitMap.AssetPath;
            // Any earlier room root is destroyed first, so only one scene instance sits under the
            // gameplay root.
            if (m_pFAURoot != null)
            {
                GameObject.Destroy(m_pFAURoot);
                m_pFAURoot = null;
            }

            // The asset path is the fixed gameplay scene folder plus the current map's asset path.
            // Loading and instantiating are both synchronous, so the scene exists when this method
            // returns.
            var pResSc = YooAssetCounter.LoadAssetSync<GameObject>("Assets/Scenes/GamePlay/" + m_sCurMRScn);
            var instance = pResSc.InstantiateSync(m_gamePlay.m_root);
            if (instance != null)
            {
                // Removing Unity's "(Clone)" suffix gives the instance the same name as its
                // prefab.
                instance.name = instance.name.Replace("(Clone)", "");
                m_pFAURoot = instance;
                // Bakes the walkable ground the map's tagged objects declare.
                instance.GetComponentInChildren<LocalNavMeshBuilder>()?.OnSetBakeStart(null, true);
            }
        }

        // 场景中静态位置和配置信息 
        private void InitFAScnInfo()
        {
            // This uses the same guard as InitSceneInstance: position and rule configs are read
            // only before the rule controller is created.
            if (m_pCRulePCtrl != null) return;
            RuleCfg = m_pCfgObj.GetComponent<FAURuleCfg>();
            RuleCfg.GetComponent<FAUPosCfg>()?.InitAreaSlipByScene(CurURScn);
            RuleCfg.InitElePos();
            // The scene's own entry lookup gets a copy of the entry index. A non-negative result
            // means the scene supplied the entry, and its w component becomes the yaw (w = 90
            // gives a rotation of (0, 90, 0)). Otherwise the rule config picks both the position
            // and the rotation and writes m_nEIndex directly.
            var nEInIndex = m_nEIndex;
            m_pInPos = CurURScn.GetCfgIn(ref nEInIndex);
            if (nEInIndex >= 0)
            {
                m_nEIndex = nEInIndex;
                m_pInRot = new Vector3(0, m_pInPos.w, 0);
            }
            else m_pInPos = RuleCfg.GetCfgIn(ref m_nEIndex, ref m_pInRot);
        }

        // 初始化战斗中控制怪物 
        public void InitCallMonster()
        {
            //  Call monster
            m_szPCallObjs.Clear();
            // The partner's summoned objects are copied into m_szPCallObjs, so later placing or
            // clearing works on this snapshot. With no partner the list stays empty.
            var pPartner = m_gamePlay.GetPartner();
            if (pPartner != null)
            {
                for (int i = 0; i < pPartner.m_TargetableObjectData.m_pCallData.m_szMyCallObj.Count; i++)
                {
                    m_szPCallObjs.Add(pPartner.m_TargetableObjectData.m_pCallData.m_szMyCallObj[i]);
                }
            }
        }

        /// <summary>
        /// This is virtual so derived modes can reshape a monster group's data. By default it
        /// returns the config's lists unchanged.
        /// </summary>
        public virtual List<List<int>> GetGroupMonsterInfo(DRCPNFAMGInfo pMInfo)
        {
            return pMInfo.GetMonserInfo();
        }

        //战斗房间中队友位置
        public void InitFightUnitPos()
        {
            int nIndex = 0;
            var pPartner = m_gamePlay.GetPartner();
            // Without a local partner nothing is placed, and m_szPCallObjs is left uncleared.
            if (pPartner == null) return;
            var pPos = GetPlayerPartnerPos(nIndex, 0);
            // nIndex is incremented only after this lookup, so partner slot 0 supplies both the
            // position and the rotation.
            var nRot = GetPlayerPartnerRot(nIndex++, 0);
            Fun.YJLog($"Change fight unit partner pos {pPos}");

            for (int i = 0; i < m_szPCallObjs.Count; i++)
            {
                // Summons ask the AI manager for slots numbered from 1. A summon whose request
                // returns false keeps its current position. Every placed summon takes the
                // partner's yaw.
                if (!m_gamePlay.m_aiManager.CallTargetPos(i + 1, m_szPCallObjs[i], out pPos)) continue;
                m_szPCallObjs[i].m_pTargetableObj?.OnSetPos(pPos);
                m_szPCallObjs[i].m_pTargetableObj?.OnSetRot(Quaternion.Euler(new Vector3(0, nRot, 0)));
            }
            // The list is emptied after placement, so InitCallMonster has to run again before the
            // summons can be handled another time.
            m_szPCallObjs.Clear();
        }

        /// <summary>
        /// Every room passes through here. The flag is false for the first room (from GameStart)
        /// and true on a room switch. It is also kept in bChangeFaUint for LoadingClosed.
        /// </summary>
        private void InitCurFAUnitInfo(bool bChangeFAUint = false)
        {
            bChangeFaUint = bChangeFAUint;
            Fun.YJLog($"从入口 {m_nEIndex + 1} 进入节点 {CurFNode.Id} 是否是切换房间 {bChangeFAUint}");

            if (CurUnitMap != null) InitMapData(CurUnitMap.Id);

            // Summons are repositioned and events are handed out to waves only when the room is
            // being switched.
            if (bChangeFAUint)
            {
                InitCallMonster();
                InitFightUnitPos();
                DistributeEvtToWaves();
            }

            // If a rule controller is already present, the room is live and only the fight UI is
            // refreshed.
            if (m_pCRulePCtrl != null)
            {
                PauseUIAbled = true;
                InitFinghtUIInfo();
            }
            else if (bChangeFAUint)
            {
                PauseUIAbled = true;
                m_gamePlay.m_npcManager.LoadAllNpcOnChangeScene(CurScnId);
                // InitRoomProcess(false) skips both the room-start save and the start-group pick.
                // On relive or rechange, only the start group is fetched afterwards.
                if (m_bReliveState || m_bIsReChagne)
                {
                    InitRoomProcess(false);
                    GetStartCTGroup();
                }
                else InitRoomProcess();
            }
            else //switch map only
            {
                // The first room runs its process without picking a start group and without saving
                // room-start info.
                InitRoomProcess(false);
            }
        }

        // 这里会在加载场景结束时被调用 
        public override void LoadingClosed()
        {
            if (!bChangeFaUint)
            {
            }
        }

        /// <summary>
        /// Sets up a room's runtime state. Clearing the three transition flags lets the new room
        /// request its next move. bSelCT decides whether room-start info is saved (only when
        /// rechange times &gt; 0) and whether the start group is picked.
        /// </summary>
        protected virtual void InitRoomProcess(bool bSelCT = true)
        {
            m_bNextFARequested = false;
            m_bEnteringNextFA = false;
            m_bWaitingSaveExitChoice = false;
            IncreaseScnUseInfo();
            curMonsterWave = 0;
            m_skillCallWaveGroupIds.Clear();
            m_skillCallContextWaveIndexes.Clear();
            // Set room state 
            CurRoomFinished = false;
            // This copies the scene's area ids that must end before the reward box opens.
            // GameAC_End removes them as they end, and RewardBoxCanOpen checks that the list is
            // empty.
            m_szBXWaitGAIds = new List<int>(CurURScn.m_szBXGAIds);
            //非行政干员才有存档功能
            bool needSave = true;
            if (this is OrchardWarMode)
            {
                needSave = false;
            }

            // 当前已在行政办公室，则不进行存储
            if (needSave && CurFixSPCfg != null && CurFixSPCfg.Id == DRCPNPublicParam.m_pPublicParam.m_nRookieLevel)
            {
                needSave = false;
            }

            // 多人模式下 并且是复玩，且当前测试在存储点待机，则不保存数据
            if (needSave && m_gamePlay.m_room.roomData.teamMode == 1 && 
                m_gamePlay.m_szSaveDataMgr.useSaveData && 
                m_gamePlay.m_szSaveDataMgr.saveData.saveState == 1 &&
                m_gamePlay.m_szSaveDataMgr.saveData.stageData.saveFADepth == GetDepth())
            {
                needSave = false;
                // On such a replay the wait list is emptied, so the reward box can open at once.
                m_szBXWaitGAIds.Clear();
            }

            if (needSave && m_gamePlay.m_szSaveDataMgr.waitSaveData == null)
            {
                needSave = false;
            }

            // areaTargetEnd starts at 0 in every room. It becomes 1 on a replay at the saved depth
            // with saveState 1, or when FCurFARule finishes the room.
            m_gamePlay.m_room.roomData.areaTargetEnd = 0;
            Fun.YJLog("Init BaoXiang wait GameAreaIds " + m_szBXWaitGAIds.ListToString());
            // The room countdown is set to the room maximum before InitTimer and the fight UI read
            // it.
            CRLeftSec = GetRoomMaxSec();
            // 初始化显示
            InitTimer();
            InitFinghtUIInfo();
            // create element
            m_pTreasureMgr = new TreasureMgr(m_gamePlay);
            m_szGetEles.Clear();
            TryApplyExtraMChestFromRougeEffect(true);
            // On a replay at the saved depth, picked-up elements are rebuilt from the save and
            // grouped by eleKey. A key gets its list before the config lookup, so an entry whose
            // config id is unknown still leaves an empty list for its key. Otherwise the node
            // supplies the elements for the current level and chapter.
            if (m_gamePlay.m_room.roomData.teamMode == 1 && 
                m_gamePlay.m_szSaveDataMgr.useSaveData &&
                GetDepth() == m_gamePlay.m_szSaveDataMgr.saveData.stageData.saveFADepth)
			{
                if (m_gamePlay.m_szSaveDataMgr.saveData.stageData.saveszCurFAElement != null)
                {
                    foreach (var item in m_gamePlay.m_szSaveDataMgr.saveData.stageData.saveszCurFAElement)
                    {
                        //加载存储数据中已拾取元件
                        if (!m_szGetEles.ContainsKey(item.eleKey))
                        {
                            m_szGetEles[item.eleKey] = new List<EleGroupInfo>();
                        }

                        var cfgEleData = DRCPNFAEleInfo.GetCfgData(item.faEleCfgId);
                        if (cfgEleData == null)
                        {
                            continue;
                        }

                        EleGroupInfo eleInfo = new EleGroupInfo(cfgEleData, item.eleGroupId);
                        m_szGetEles[item.eleKey].Add(eleInfo);
                    }
                }
                //如果当前房间存储状态为点选退出休息室，则允许激活房间默认传送门
                //保证客户端跳过房间的过程中，未激活的传送门可以被预激活
                if (m_gamePlay.m_szSaveDataMgr.saveData.saveState == 1)
                {
                    m_gamePlay.m_room.roomData.areaTargetEnd = 1;
                }
            }
			else
			{
                // This assignment replaces the dictionary cleared above with the node's own
                // element items.
                m_szGetEles = CurFNode.GetEleItems(CurLvlCfg.m_nLvl, CurChapter);
            }
            CreateCurNoteEle();
            CreatSaveDataExNpc();

            // The depth's extra attributes are stored as an array, or as null when the depth has
            // none.
            m_szCDAddAtrrs = CurNDepth.GetAddAttr()?.ToArray();
            // Creat game & 
            {
                // Creating the controller here turns on the early returns in InitSceneInstance and
                // InitFAScnInfo. Its last argument is true only when the node's m_nMPFType is 1.
                m_pCRulePCtrl = m_pCfgObj.GetOrAddComponent<FAUintFPCtrl>();
                m_pCRulePCtrl.SetCurRule(CurURScn, CurMWaves, this, m_pFAURoot.transform, CurFNode.m_nMPFType == 1);
                m_szNextNote.Clear();
                m_szOutInfo.Clear();
                m_pAcList.Clear();
                LoadRACAsset();
                if (bSelCT)
                {
                    // Room-start info is saved only when rechanges are allowed, so there is a
                    // state to return to.
                    if (CurGMCfg.m_nReChangeTimes > 0) SaveRoomStartInfo();
                    GetStartCTGroup();
                }
                if (needSave)
                {
                    this.SaveData(ESaveLvlState.Begin);

                    //进入新房间确存储评分信息
                    SaveDataManager pSvrDtMgr = m_gamePlay.m_szSaveDataMgr;
                    // The whole save manager is serialised and sent with the owner's CID and the
                    // room data. This happens only when needSave survived every check.
                    string saveStoreStr = pSvrDtMgr.SaveToJson();
                    Battle.RpcService.BattleMgrClient.Instance.SyncBattleStore(
                        m_gamePlay.GetPartner().m_pData.nOwnerCID, 
                        m_gamePlay.m_room.roomData, 
                        saveStoreStr);
                }
            }
        }

        /// <summary>
        /// Recreates NPCs saved for a replay. This happens only in team mode 1, for an FAUnitMode
        /// that is not OrchardWarMode, and with save data in use at the saved depth. Saved ids go
        /// into a shared list, and ids already bound to element NPCs are taken out. Each remaining
        /// NPC is created at its saved position and rotation.
        /// </summary>
        private void CreatSaveDataExNpc()
        {
            if (m_gamePlay.m_room.roomData.teamMode != 1)
                return;
            FAUnitMode pUMode = m_gamePlay.m_game as FAUnitMode;
            if (pUMode == null)
                return;
            if (pUMode is OrchardWarMode)
                return;
            if (!m_gamePlay.m_szSaveDataMgr.useSaveData)
                return;
            if (m_gamePlay.m_szSaveDataMgr.saveData.stageData.saveFADepth !=
                pUMode.GetDepth())
                return;
            if (m_gamePlay.m_szSaveDataMgr.saveData.szNpcInfo == null ||
                m_gamePlay.m_szSaveDataMgr.saveData.szNpcInfo.Length < 1)
                return;
            // PublicList<int> is shared static state, so it is cleared before use. Remove below
            // drops only one matching entry per element NPC.
            PublicList<int>.Clear();
            foreach(var item in m_gamePlay.m_szSaveDataMgr.saveData.szNpcInfo)
			{
                PublicList<int>.Add(item.npcId);
			}
            foreach (var item in m_szEleNpc)
            {
                PublicList<int>.Remove(item.Key.m_nNpcInfoId);
            }
            if (PublicList<int>.GetList().Count < 1)
                return;
            for (int i = 0; i < PublicList<int>.GetList().Count; i++)
            {
                var npcData = m_gamePlay.m_szSaveDataMgr.GetSaveNpcInfo(PublicList<int>.GetList()[i]);
                if (npcData == null)
                    continue;
                var npcCfgInfo = DRCPNNpcInfo.GetConfig(npcData.npcId);
                if (npcCfgInfo == null)
                    continue;
                bool bCreate = true;
                // An NPC is skipped if any of its services has type id 14. Services with no config
                // are ignored.
                for (int j = 0; j < npcCfgInfo.m_szNpcSvr.Length; j++)
                {
                    DRCPNNpcService npcSvr = DRCPNNpcService.GetCfgData(npcCfgInfo.m_szNpcSvr[j]);
                    if (npcSvr == null)
                        continue;
                    if (npcSvr.m_nTypeID == 14)
                    {
                        bCreate = false;
                        break;
                    }
                }

                if (bCreate)
                    m_gamePlay.m_npcManager.CreateNpc(npcData.npcId, new Vector3(
                    npcData.pos[0],
                    npcData.pos[1],
                    npcData.pos[2]),
                    npcData.rot);
            }
        }

        // GM修改完成当前环节
        public void GMFCurFA()
        {
            // m_bGMFinished is raised only for the forced completion. The areas end first, then
            // enemies are killed, then the room is finished as a win.
            m_bGMFinished = true;
            m_pCRulePCtrl.GetAreaMgr()?.GmEnd(true, true);
            ClearEnemyMonster(true, true);
            FCurFARule(CurURScn, true);
            m_bGMFinished = false;
        }

        /// <summary>
        /// This is the virtual end-of-room handler. A selected hidden room short-circuits it. A
        /// loss ends the game with DUTY_FAILED and reports the room. Repeated wins stop at
        /// CurRoomFinished. The elite-before-boss step may take over before any reward is given.
        /// </summary>
        public virtual void FCurFARule(DRCPNScene pRule, bool bWin)
        {

            Fun.YJLog($"Finished cur FANode win {bWin}");
            //访客
            if (m_pCurSelRoom != null)
            {
                Fun.YJLog($"Finishe hide room {pRule.Id}");
                FinishedCurHRoom();
                return;
            }
            if (!bWin)
            {
                GameFinished(GFReason.DUTY_FAILED, false);
                ReprotGameRoomInfo(false);
                return;
            }

            if (CurRoomFinished) return;

            if (TryStartChapterEliteBeforeBoss())
            {
                return;
            }

            // CurRoomFinished is set before rewards are given, so a second win call returns early.
            CurRoomFinished = true;
            m_gamePlay.m_room.roomData.areaTargetEnd = 1;
            m_bReliveState = false;
            m_bIgnoreRefUI = false;
            StopTimer(true);
            m_pCRulePCtrl.StopAllCMTimer();
            m_evtEleMgr.RewardInAttrEelEvt(m_pLastMDPos);
            // A boss node with a drop id drops rewards for every partner at the last monster death
            // position, using each partner's exit drop index.
            if (CurFNode.IsBossNote() && CurFNode.m_nDropId > 0)
            {
                foreach (var pPartner in m_gamePlay.GetPartners())
                {
                    pPartner.m_dropItemMgr.DroppedItems(
                        CurFNode.m_nDropId,
                        m_pLastMDPos,
                        pPartner.m_pData.partnerCfgData.m_nExitDropIndex,
                        DropItemHelper.Reason.FARReward
                    );
                }
            }

            if (CurFNode.IsBossNote())
            {
                //避免复玩时，复活类词条重复奖励击败boss奖励
                MarkCurrentBossRoomCompleted();
                if (!m_gamePlay.IsRewardMode())
                {
                    //如果是襄赏，屏蔽掉击败boss的奖励
                    m_gamePlay.GetPartner().playerNetworkEntity.ShowNoRewardTip();
                }
                else
                {
                    m_gamePlay.m_room.roomData.finishBossRoomNum++;
                }
            }

            ClearElementInfo(); //clear normal element 
            m_pCRulePCtrl?.FlushBlockedTransfers();
            // The next step runs only when AutoCreateNREnter is set. In the base version, the game
            // ends only when the node has no next entries.
            if (AutoCreateNREnter) ActiveNextFA();
        }

        protected virtual void ActiveNextFA()
        {
			if (CurFNode.m_szNextInfo.Count<=0)
			{
                // The enter callback fires after 100 ms, while the report and GameFinished run
                // immediately. If the node has next entries, nothing happens here.
                m_gamePlay.m_timer.DelayMilliseconds(100, () => {
                    m_pNEnterCallBack?.Invoke();
                });
                ReprotGameRoomInfo(true);
                GameFinished(GFReason.FIX_SUCCESS, false);
			}
        }

        // 清理当前房间信息 
        protected void ClearCurFAInfo(bool bClearCfg = true)
        {
            // Teardown runs in order: treasures, area actions, area config and timers, then the
            // controller component. Setting the controller to null reopens the init guards. The
            // config object is destroyed only when bClearCfg is set and it is not the room root.
            // Monsters are then cleared without killing, and each player's rogue skills are told
            // that a new FA is starting.
            m_pTreasureMgr.Clear();
            if (m_pCRulePCtrl != null)
            {
                Fun.YJLog("Call RestAreaconfig");
                m_pCRulePCtrl.GetGACCfgMgr()?.ClearAllAc();
                m_pCRulePCtrl.GetAreaMgr().RestAreaconfig();
                m_pCRulePCtrl.StopAllCMTimer();
                GameObject.DestroyImmediate(m_pCRulePCtrl);
                m_pCRulePCtrl = null;
            }

            if (bClearCfg && m_pFAURoot != m_pCfgObj) GameObject.DestroyImmediate(m_pCfgObj);
            InitActiveScn();
            ClearCRACObj();
            ClearEnemyMonster(false, true);

            // enter next FA call 
            foreach (var Pair in m_gamePlay.m_players)
                Pair.Value.m_rougeSkillMgr.EnterToNextFA();
        }

        public virtual void NextFAAction(TargetableObj fromObj, DRCPNFANCfg pFANode)
        {
            // Only the first request in a room counts. InitRoomProcess resets the flag.
            if (m_bNextFARequested)
            {
                Fun.YJLog($"Ignore duplicate NextFAAction curNode {CurFNode?.Id} nextNode {pFANode?.Id}");
                return;
            }

            m_pNextTagNode = pFANode;
            m_szNextNodeScn.TryGetValue(pFANode, out m_pNextTagScn);
            // If the node has no randomised scene, the request is dropped before the flag is set,
            // so it can be made again.
            if (m_pNextTagScn == null)
            {
                Fun.YJErr($"下一个节点：{m_pNextTagNode.Id}无法随机到合法场景,请检查下相关配置！");
                return;
            }

            // The next node and scene are published on the room's network entity before the status
            // changes to Transfering.
            m_gamePlay.m_room.m_pRoomNetworkEntity.Networkm_nNextFANConfig = pFANode.Id;
            m_gamePlay.m_room.m_pRoomNetworkEntity.Networkm_nNextSceneID = m_pNextTagScn.Id;
            m_bNextFARequested = true;
            // These three comparisons choose the path in OnCmdPlayChangeRoomEff: same map and
            // linked scene means a delayed enter, same map type means an immediate enter, and
            // anything else moves the partner first.
            IsSameMap = CurURScn.MapId == m_pNextTagScn.MapId;
            IsSameMapType = CurURScn.MapTypeId == m_pNextTagScn.MapTypeId;
            IsLinkedScn = ArrayUtils.Contains(CurURScn.m_szLinkScn, m_pNextTagScn.Id);
            m_nWaitEndCTGId = CurFNode.m_nExCTGId;
            m_gamePlay.m_room.m_pRoomNetworkEntity.SetGamePlayStatus(GamePlayStatus.Transfering);
            // When there is no exit group (id <= 0), the change plays at once. Otherwise
            // extraction starts, and CTGEnd calls PlayChangeRoomEff when that group ends.
            if (m_nWaitEndCTGId <= 0)
            {
                PlayChangeRoomEff();
                return;
            }

            var pPartner = m_gamePlay.GetPartner();
            pPartner.m_extractCiTiaoMg.SetChange(true);
            pPartner.m_extractCiTiaoMg.ContinuousExtractCiTia(
                m_nWaitEndCTGId,
                CurFNode.m_bUnlockFirst);
        }

        //外部调用完成切换
        public void PlayChangeRoomEff()
        {
            // The change is refused while a save-exit choice is pending
            // (ContinueChallangeAfterRoomRet clears it) or when there is no next room to enter.
            if (m_bWaitingSaveExitChoice)
            {
                Fun.YJErr($"Ignore PlayChangeRoomEff while waiting save exit choice. curNode={CurFNode?.Id}, nextNode={m_pNextTagNode?.Id}, nextScene={m_pNextTagScn?.Id}");
                return;
            }
            if (m_pNextTagNode == null || m_pNextTagScn == null)
            {
                Fun.YJErr($"Ignore PlayChangeRoomEff without next room. curNode={CurFNode?.Id}, nextNode={m_pNextTagNode?.Id}, nextScene={m_pNextTagScn?.Id}");
                return;
            }

            OnCmdPlayChangeRoomEff();
        }

        public bool IsWaitingSaveExitChoice
        {
            get { return m_bWaitingSaveExitChoice; }
        }

        public void ContinueChallangeAfterRoomRet()
        {
            if (!m_bWaitingSaveExitChoice)
            {
                Fun.YJErr($"Ignore ContinueChallangeAfterRoomRet when not waiting save exit choice. curNode={CurFNode?.Id}, nextNode={m_pNextTagNode?.Id}, nextScene={m_pNextTagScn?.Id}");
                return;
            }

            // The flag is cleared first because PlayChangeRoomEff refuses to run while it is set.
            m_bWaitingSaveExitChoice = false;
            PlayChangeRoomEff();
        }

        public void OnCmdPlayChangeRoomEff()
        {
            if (m_bWaitingSaveExitChoice)
            {
                Fun.YJErr($"Ignore CmdTryEnterToNextFA while waiting save exit choice. curNode={CurFNode?.Id}, curNextCount={CurFNode?.m_szNextInfo?.Count}, roomNextNode={m_gamePlay?.m_room?.m_pRoomNetworkEntity?.m_nNextFANConfig}, roomNextScene={m_gamePlay?.m_room?.m_pRoomNetworkEntity?.m_nNextSceneID}");
                return;
            }
            // m_bEnteringNextFA is checked as well, so a change already in progress is not started
            // twice.
            if (m_bEnteringNextFA ||
                m_pNextTagNode == null ||
                m_pNextTagScn == null)
            {
                Fun.YJErr($"CmdTryEnterToNextFA invalid state. entering={m_bEnteringNextFA}, curNode={CurFNode?.Id}, curNextCount={CurFNode?.m_szNextInfo?.Count}, nextNode={m_pNextTagNode?.Id}, nextScene={m_pNextTagScn?.Id}, roomNextNode={m_gamePlay?.m_room?.m_pRoomNetworkEntity?.m_nNextFANConfig}, roomNextScene={m_gamePlay?.m_room?.m_pRoomNetworkEntity?.m_nNextSceneID}, isSameMap={IsSameMap}, isSameMapType={IsSameMapType}, isLinkedScn={IsLinkedScn}");
                return;
            }

            // Every partner picks up all remaining drops before the room is left.
            foreach (var pMember in m_gamePlay.GetPartners())
            {
                pMember.m_dropItemMgr.PickAll(true);
            }
            m_pNEnterCallBack?.Invoke();
            PauseUIAbled = false;
            Partner pPartner = m_gamePlay.GetPartner();
            if (IsSameMap && IsLinkedScn)
            {
                // With a linked scene on the same map, the enter waits CSM_CLOSE_MIL_SEC before
                // running.
                m_gamePlay.m_timer.DelayMilliseconds(CSM_CLOSE_MIL_SEC, EnterToNextFA);
            }
            else if (IsSameMapType)
            {
                EnterToNextFA();
            }
            else
            {
                // The partner is placed 1.5 units in front of the target node object and turned
                // 180° about the up axis. For a node at the origin facing +Z, the partner stands
                // at (0, 0, 1.5) with the node's yaw plus 180.
                if (pPartner != null)
                {
                    pPartner.m_pCharacterDataMgr.TransferStart();
                    var pTagNode = TagNodeAcObj;
                    if (pTagNode != null)
                    {
                        pPartner.m_pCharacterDataMgr.SetAllPosAndRot(
                            pTagNode.transform.GetPos() + pTagNode.transform.forward * 1.5f,
                            pTagNode.transform.eulerAngles + 180f * Vector3.up);

                    }
                }
                EnterToNextFA();
            }
        }


        // 进入下一个环节 
        public virtual void EnterToNextFA()
        {
            // The entering flag blocks re-entry until the next InitRoomProcess resets it.
            if (m_bEnteringNextFA)
            {
                Fun.YJLog($"Ignore duplicate EnterToNextFA curNode {CurFNode?.Id}");
                return;
            }
            if (m_pNextTagNode == null || m_pNextTagScn == null)
            {
                Fun.YJLog($"Ignore EnterToNextFA without next node curNode {CurFNode?.Id}");
                return;
            }

            m_bEnteringNextFA = true;
            ClearCurFAInfo();
            // The old scene is kept so its use count can be lowered after the new room's load has
            // started.
            var pScn = CurURScn;
            curMonsterWave = 0;
            m_skillCallWaveGroupIds.Clear();
            m_skillCallContextWaveIndexes.Clear();
            m_nFADepth++;
            // m_szNextNote holds a 1-based entry number for each node, which is turned into a
            // 0-based index here (a stored 2 becomes index 1).
            m_nEIndex = m_szNextNote[m_pNextTagNode] - 1;
            CurFNode = m_pNextTagNode;
            // The next-target fields are cleared, so PlayChangeRoomEff and further enters are
            // refused until a new NextFAAction.
            m_pNextTagNode = null;
            m_pNEnterCallBack = null;
            m_nWaitEndCTGId = -1;
            m_bCheckCD = true;
            CurURScn = m_pNextTagScn;
            m_pNextTagScn = null;
            Fun.YJLog($"Chagne to Scene {CurURScn.Id} with map {CurURScn.MapId}");
            // Map, waves and depth info are derived from the new node and scene before the room
            // load starts.
            CurUnitMap = CurURScn.GetMpaInfo();
            CurMWaves = CurFNode.GetFAMWaves(CurURScn.m_nRType);
            CurNDepth = DRCPNFANDInfo.GetFADInfo(CurFNode.m_nLvlId, CurFNode.m_nDepth);
            RecordCurrentStageFirstScene();
            StartLoadRoom(true);
            DescreaseScnUseInfo(pScn);
            m_gamePlay.m_room.m_pRoomNetworkEntity.SetGamePlayStatus(GamePlayStatus.TargetEnterToNextFAWithConfig);
        }

        //清理怪物信息
        private void ClearEnemyMonster(bool bKill = false, bool bIgnoreCall = true)
        {
            // Spawning stops first, so no monster appears while the clearing runs.
            m_gamePlay.m_npcManager.StopNpcCreate();
            if (bIgnoreCall)
            {
                InitCallMonster();
            }

            // The loop runs backwards so that RemoveAt does not skip entries. Only monster summons
            // flagged ClearWhenChangeRoom are dropped, and all other summons stay in the list.
            for (int i = m_szPCallObjs.Count - 1; i >= 0; i--)
            {
                if (!(m_szPCallObjs[i] is MonsterData pMData)) continue;
                if (pMData.MonsterCfgData.ClearWhenChangeRoom) m_szPCallObjs.RemoveAt(i);
            }

            // bKill chooses ClearMonster. Otherwise the monsters are force-cleared.
            if (bKill) ClearMonster(); else ForceClearMonster();
            ClearDeathMonsger();
            // Monsters spawned over the network are destroyed on the server by id. Ids that are no
            // longer spawned are skipped, and the id list is emptied afterwards.
            foreach (var Id in m_szMonsterNetID)
            {
                if (Mirror.NetworkServer.spawned.TryGetValue(Id, out var _Identity))
                {
                    Mirror.NetworkServer.Destroy(_Identity.gameObject);
                }
            }
            m_szMonsterNetID.Clear();
        }

        public override void GameStart()
        {
            // Start game 
            if (m_eState == GameState.run) return;

            base.GameStart();
            m_pStartTime = DateTime.Now;
            AliveTimes = 0;
            m_pNextTagNode = null;
            m_pNextTagScn = null;
            m_bWaitingSaveExitChoice = false;
            IsSameMap = false;
            IsSameMapType = false;
            IsLinkedScn = false;
            m_nWaitEndCTGId = -1;
            m_nWaitStartCTGId = -1;
            m_bGFinished = false;
            m_eFReaon = GFReason.DUTY_FAILED;
            m_bIgnoreRefUI = false;
            m_bReliveState = false;
            m_bIsReChagne = false;
            m_szPCallObjs.Clear();
            m_szRoomGameInfo.Clear();
            m_skillCallWaveGroupIds.Clear();
            m_skillCallContextWaveIndexes.Clear();
            m_evtEleMgr = new EvtEleMgr(this, m_gamePlay);
            m_rpfightEleMgr = new RPFightEleMgr(this, m_gamePlay);

            ClearCountInfo();

            foreach (var Player in m_gamePlay.m_players)
            {
                Player.Value.m_wordEntryComEffMgr.OnChangeValue(100, -1, 0, 0);
                Player.Value.m_wordEntryComEffMgr.OnChangeValue(106, -1, 0, 0);
                // Each player's rogue skills are initialised with the level's shop id.
                Player.Value.m_rougeSkillMgr.InitRougeSkill(CurLvlCfg.m_nShopSId);
            }
            
            if (m_gamePlay.m_room.roomData.teamMode == 1)
			{
                if (m_gamePlay.m_szSaveDataMgr.useSaveData)
				{
                    m_gamePlay.m_szSaveDataMgr.OnLoadPartnerData();
                }
            }

            //获取存档数据
            if (m_gamePlay.m_room.roomData.teamMode == 1 && m_gamePlay.m_szSaveDataMgr.useSaveData)
            {
                SaveDataManager pSvrDtMgr = m_gamePlay.m_szSaveDataMgr;

                //加载FA信息
                foreach (var item in m_szNodeInfo)
				{
                    SaveFAEle pFinfo = pSvrDtMgr.GetFaElement(item.Key);
                    if (pFinfo != null)
                        item.Value.InitEleInfoFromFlatList(pFinfo.saveszFaElementInfo);
                }

                //加载总复活次数
                AliveTimes = pSvrDtMgr.saveData.stageData.saveUseReviveCount;

                //加载累计倒计时
                int commonLeftMSec = pSvrDtMgr.saveData.stageData.saveLeftMilliSec;
                float leftSecondsFloat = commonLeftMSec / 1000.0f;
                LeftSec = Mathf.Clamp(leftSecondsFloat, 0, GameModeMaxSec());
                StartLeftSec = LeftSec;

                //初始化武器ID
                int maxWpId = 0;
                // The next weapon id is set one above the highest saved uid, so with no saved
                // weapons it starts at 1.
                if (m_gamePlay.m_szSaveDataMgr.saveData.weaponLibraryInfo != null)
                {
                    foreach (var item in m_gamePlay.m_szSaveDataMgr.saveData.weaponLibraryInfo)
                    {
                        maxWpId = Mathf.Max(maxWpId, item.uid);
                    }
                }
                WeaponLibraryInfo.SetIndex(maxWpId + 1);
            }
            else
			{
                // A fresh run starts with the full mode time and builds the chapter's element
                // info.
                LeftSec = GameModeMaxSec();
                StartLeftSec = LeftSec;
                InitChpaterEleInfo();
            }

            // 进入第一个战斗房间 
            InitCurFAUnitInfo();
            InitReChangeInfo(CurGMCfg.m_nReChangeTimes);
            m_nORPIndex = 0;
        }
        public override void OnLeaveGame()
        {
            // no more change 
            curMonsterWave = -1;
            // The room is resumed before the game is finished. The parameterless overload always
            // uses FROCE_QUIT.
            OnResume();
            GameFinished(GFReason.FROCE_QUIT, false);
        }

        public void OnLeaveGame(GFReason reason)
        {
            // no more change 
            curMonsterWave = -1;
            OnResume();
            GameFinished(reason, false);
        }

        public override void TrySendReadyMsg()
        {
            //  Try send ready msg if all ok
            if (m_eState == GameState.run) return;

            // The ready message goes out only before the game is running.
            LockStepReady();
        }

        public override void OnCreatePartnerOK()
        {
            base.OnCreatePartnerOK();

            TrySendReadyMsg();

        }

        /// <summary>
        /// The reward box opens only once every area id the scene required has ended, or
        /// immediately when the list was cleared on a replay.
        /// </summary>
        public override bool RewardBoxCanOpen()
        {
            // 战斗奖励可以取
            return m_szBXWaitGAIds.Count <= 0;
        }

        /// <summary>
        /// 是否能创建Npc,这里根据npcId判断
        /// </summary>
        /// <param name="npcId"></param>
        /// <returns></returns>
        public bool CanCreatNpc(int npcId)
        {
            // Only an NPC with a service of type id 15 is gated. For that NPC the weapon-store
            // talent of the local partner decides. Every other NPC may be created.
            Partner pPlayer = m_gamePlay.GetPartner();
            var npcInfo = DRCPNNpcInfo.GetCfgData(npcId);
            bool isWpStoreNpc = false;
            if (npcInfo.m_szNpcSvr != null && npcInfo.m_szNpcSvr.Length != 0)
            {
                for (int i = 0; i < npcInfo.m_szNpcSvr.Length; i++)
                {
                    DRCPNNpcService npcSvr = DRCPNNpcService.GetCfgData(npcInfo.m_szNpcSvr[i]);
                    if (npcSvr == null) continue;
                    if (npcSvr.m_nTypeID == 15)
                    {
                        isWpStoreNpc = true;
                        break;
                    }
                }
            }

            //如果是行政办公室获取武器商人事件，需要判断当前是否点亮了天赋
            if (isWpStoreNpc)
            {
                if (TalentHelper.IsTalentUnLock(TalFun.WeaponStoreFunc, pPlayer))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        public override void GameAC_Start(int nGameAC_ID)
        {
            base.GameAC_Start(nGameAC_ID);
            DRCPNGameAreaTarget.m_szDict.TryGetValue(nGameAC_ID, out dRCPNGameAreaTarget);
            if (null != dRCPNGameAreaTarget)
            {
            }
        }

        public override void GameAC_End(int nGameAC_ID)
        {
            base.GameAC_End(nGameAC_ID);
            // Remove drops one copy per call, so the loop removes every copy of the ended id.
            while (m_szBXWaitGAIds.Remove(nGameAC_ID)) { }
            m_szAllAreaAc.Add(nGameAC_ID);
            Fun.YJLog($"Update BaoXiang Wait GameAreaId {m_szBXWaitGAIds.ListToString()} remove {nGameAC_ID}");
            // When the last required area ends, team mode 1 saves the End state unless this is a
            // replay at the saved depth with saveState 1. TargetStartSaveData is skipped in the
            // rookie level. Transfers are then allowed again.
            if (m_szBXWaitGAIds.Count == 0)
            {
                
                // save data 
                if (m_gamePlay.m_room.roomData.teamMode == 1)
                {
                    Partner pPartner = m_gamePlay.GetPartner();
                    if (m_gamePlay.m_szSaveDataMgr.useSaveData)
                    {
                        // re play not need save data
                        if (m_gamePlay.m_szSaveDataMgr.saveData.stageData.saveFADepth != GetDepth() ||
                            m_gamePlay.m_szSaveDataMgr.saveData.saveState != 1)
                        {
                            if (CurFixSPCfg != null && CurFixSPCfg.Id != DRCPNPublicParam.m_pPublicParam.m_nRookieLevel)
                                pPartner.playerNetworkEntity.TargetStartSaveData();
                            this.SaveData(ESaveLvlState.End);

                        }
 
                    }
                    else
					{
                        if (CurFixSPCfg != null && CurFixSPCfg.Id != DRCPNPublicParam.m_pPublicParam.m_nRookieLevel)
                            pPartner.playerNetworkEntity.TargetStartSaveData();
                        this.SaveData(ESaveLvlState.End);
                    }

                }

                m_gamePlay.m_npcManager.ChangeCanTransfer(true, true);
            }

        }

        public virtual int GetNoteInfo()
        {
            return CurFixSPCfg.m_nNLvlId;
        }

        public override void CTGEnd(int nCTGId)
        {
            // CTGEnd checks in order: the relive group ends with no follow-up, the start group
            // clears its wait, and only the awaited exit group continues.
            m_bShowStartCT = false;
            base.CTGEnd(nCTGId);
            if (m_bReliveState && nCTGId == CurFNode.m_nAliveCTGId)
            {
                Fun.YJLog($"Player alive CG {CurFNode.m_nAliveCGId}");
                return;
            }

            if (nCTGId == m_nWaitStartCTGId)
            {
                m_nWaitStartCTGId = -1;
                return;
            }

            // This continues only the group NextFAAction waited for, and only while a next node is
            // pending. The room is reported, the save-exit wait is dropped, and the change plays.
            if (nCTGId != m_nWaitEndCTGId || m_pNextTagNode == null) return;
            m_nWaitEndCTGId = -1;
            ReprotGameRoomInfo(true);
            m_bWaitingSaveExitChoice = false;
            PlayChangeRoomEff();
            Partner pPartner = m_gamePlay.GetPartner();
            if (CurFixSPCfg != null && CurFixSPCfg.Id != DRCPNPublicParam.m_pPublicParam.m_nRookieLevel)
                pPartner.playerNetworkEntity.TargetStartSaveData();
        }

        public void StepOut()
        {
            Fun.YJLog($"FAUnit step out without saving current room. roomId={m_gamePlay.m_room.roomData.roomId}, depth={GetDepth()}");
            // The room is resumed without writing any save data.
            OnResume();
        }

    
        // 存储数据
        public void SaveData(ESaveLvlState saveState)
        {
            // SaveData never saves in the rookie level and only saves in team mode 1. A Begin save
            // at depth 1 is skipped, and any save beyond m_nMaxDepth is ignored. For example,
            // Begin at depth 1 writes nothing, while End at depth 1 writes if m_nMaxDepth is at
            // least 1.
            if (CurFixSPCfg != null && CurFixSPCfg.Id == DRCPNPublicParam.m_pPublicParam.m_nRookieLevel)
                return;

            if (m_gamePlay.m_room.roomData.teamMode == 1)
            {
                // from start can not save data
                if (saveState == ESaveLvlState.Begin && m_nFADepth == 1)
                    return;

                if (m_nFADepth <= m_nMaxDepth)
                {
                    SaveDataManager pSvrDtMgr = m_gamePlay.m_szSaveDataMgr;
                    pSvrDtMgr.UpdateWaitSaveData(saveState);
                }
            }
        }
    }
}
