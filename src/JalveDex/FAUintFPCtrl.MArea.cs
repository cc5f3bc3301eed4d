/*
 * Builds and tracks monster waves for the room's areas. Setup clears all wave state and picks a
 * layout: the static one from BFACfg or the dynamic one from FAUPosCfg. It caps the wave count at
 * the smaller of configured areas and waves, loads each wave's monster group, spreads extra drops
 * over the monsters by weight, then activates areas. Each activated area registers a trigger with
 * m_pGameAcMgr. Its callback, CreateDynamicPosMonster or CreateStaticPosMonster, spawns the wave,
 * possibly after a timer, and applies wave element events, attribute bonuses, counter types and
 * drops. Most collections key areas by 1-based id (index + 1), but m_szMGroupInfo and
 * m_szWaveMStartIndex use the 0-based index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameLogic;
using UnityEngine;
using TrueSync;
using GHGameKit;

namespace JalveDex
{
    public partial class FAUintFPCtrl:MonoBehaviour
    {
        /// <summary>
        /// Resets every per-room wave collection before the layout is rebuilt. With no wave set
        /// (m_pMWaves null), everything stays empty and no area is set up. From here only the
        /// static layout path is taken.
        /// </summary>
        private void InitMArea()
        {
            m_nLastCompletedWaveIndex = 0;
            m_szWCMArea.Clear();
            m_szActiveArea.Clear();
            m_szDelayCreateStaticArea.Clear();
            m_szClearArea.Clear();
            m_szEndGameIds.Clear();
            m_szMonsterInfo.Clear();
            m_szDMAmountInfo.Clear();
            m_szMAmountInfo.Clear();
            m_szMExDropWeight.Clear();
            m_szWaveMStartIndex.Clear();
            m_szMIndexExDrop.Clear();
            m_szMGroupInfo.Clear();
            if (m_pMWaves == null) return;
            Fun.YJLog(string.Format("初始化波次集合刷新逻辑 {0} {1}", m_pMWaves.Id, m_pMWaves.m_sName));
            InitStaticPosType();
        }
        /// <summary>
        /// Dynamic layout setup from the scene's FAUPosCfg. A shortfall of areas against waves is
        /// only logged, and min(areas, waves) waves are used. For example, 5 areas and 3 waves give
        /// 3 waves, and areas 4 and 5 are put in m_szClearArea from the start. Monster data is then
        /// loaded and the first areas are activated without opening their triggers.
        /// </summary>
        private void InitDynamicPosType()
        {
            m_pPosCfg = transform.GetComponent<FAUPosCfg>();
            if (m_pPosCfg == null)
            {
                Fun.YJErr(string.Format("房间 {0} {1} 对应的场景未添加配置怪物动态位置脚本 FAUPosCfg", m_pCurRule.Id, m_pCurRule.MapName));
            }
            else
            {
                if(m_pPosCfg.m_szIAList.Count < m_pMWaves.m_szMWInfo.Length) Fun.YJErr(string.Format("怪物波次数量{0} 大于房间当前房间场景配置的区域数量{1}", m_pMWaves.m_szMWInfo.Length, m_pPosCfg.m_szIAList.Count));
                m_nCanAWaves = Mathf.Min(m_pPosCfg.m_szIAList.Count, m_pMWaves.m_szMWInfo.Length);
                InitWaveAreaTracking();
                for (int i = m_nCanAWaves; i < m_pPosCfg.m_szIAList.Count; i++) if (i >= m_nCanAWaves) m_szClearArea.Add(i+1);
                InitAreaMosterInfo();  
                ActiveNArea(false);
            }
        }
        /// <summary>
        /// 初始化区域怪物数据
        /// </summary>
        private void InitAreaMosterInfo()
        {
            // Builds one flat monster index space across all used waves. Each monster gets the
            // next index, and m_szMExDropWeight holds the running total of monster weights at that
            // index. For example, wave 1 with 2 monsters of weight 3 and wave 2 with 1 monster of
            // weight 4 give indices 0, 1, 2, running weights 3, 6, 10, and m_szWaveMStartIndex
            // {0:0, 1:2}.
            int nTotalWeight = 0;
            List<int> szMIndex = new List<int>();
            for (int i = 0; i < m_nCanAWaves; i++)
            {
                var szGroup = DRCPNFAMPool.GetFAGByPId(m_pMWaves.m_szMWInfo[i]);
                // The group is stored even when null, so spawn code looking up the 0-based index
                // finds the key and sees null.
                m_szMGroupInfo.Add(i, szGroup);
                if (szGroup == null)
                {
                    Fun.YJErr(string.Format("当前波次集合{0} 配置的波次{1} 怪物组合id {2} 不存在，请检查相关配表", m_pMWaves.Id, i + 1, m_pMWaves.m_szMWInfo[i]));
                    // A missing group marks the wave cleared at once with an expected amount of 0,
                    // and it gets no start index or weight entries.
                    m_szClearArea.Add(i + 1);
                    m_szMAmountInfo.Add(i + 1, 0);
                    continue;
                }
                m_szMAmountInfo.Add(i + 1, szGroup.GetMAmount());
                // The start index is recorded before this wave's monsters are appended. Spawn code
                // walks forward from it in the same entry-then-count order to match each created
                // monster with its drop slot.
                m_szWaveMStartIndex.Add(i, szMIndex.Count);
                List<List<int>> szMArea = m_pFAUGame.GetGroupMonsterInfo(szGroup);
                for (int j = 0; j < szMArea.Count; j++)
                {
                    // Each entry is read as [monster id, count, ...]; the weight comes from the
                    // group for that id.
                    int nCount = szMArea[j][1];
                    while (nCount > 0)
                    {
                        szMIndex.Add(szMIndex.Count);
                        nTotalWeight += szGroup.GetMonsterWeight(szMArea[j][0]);
                        m_szMExDropWeight.Add(nTotalWeight);
                        nCount--;
                    }
                }
            }
            // Drops are dispatched once, after the index space for every wave is complete.
            DispatchExDropItem(szMIndex, m_szMExDropWeight, nTotalWeight);
        }
        /// <summary>
        /// Static layout setup: the first FAInfo of the scene's BFACfg becomes m_szInArea, which
        /// later selects the static branch in ActiveNArea and OnMonsterLoaded. Capping and
        /// clear-marking work as in the dynamic path. A missing component or an empty list only
        /// logs, and no area is set up.
        /// </summary>
        private void InitStaticPosType()
        {
            BFACfg pBFACfg = transform.GetComponent<BFACfg>();
            if(pBFACfg == null)
            {
                Fun.YJErr(string.Format("房间 {0} {1} 对应的场景未添加配置怪物静态位置脚本 BFACfg", m_pCurRule.Id, m_pCurRule.MapName));
            }
            else if(pBFACfg.m_szFACfg.Count <= 0)
            {
                Fun.YJErr(string.Format("房间 {0} {1} 对应的场景未添加配置怪物静态位置脚本箱庭信息为空，请检查 BFACfg 配置", m_pCurRule.Id, m_pCurRule.MapName));
            }
            else
            {
                m_szInArea = pBFACfg.m_szFACfg[0];
                if (m_szInArea.m_szIAList.Count < m_pMWaves.m_szMWInfo.Length) Fun.YJErr(string.Format("怪物波次数量{0} 大于房间当前房间场景配置的静态区域数量{1}", m_pMWaves.m_szMWInfo.Length, m_szInArea.m_szIAList.Count));
                m_nCanAWaves = Mathf.Min(m_szInArea.m_szIAList.Count, m_pMWaves.m_szMWInfo.Length);
                InitWaveAreaTracking();
                for (int i = m_nCanAWaves; i < m_szInArea.m_szIAList.Count; i++) if (i >= m_nCanAWaves) m_szClearArea.Add(i+1);
                InitAreaMosterInfo();  
                ActiveNArea(false);
            }    
        }
        /// <summary>
        /// Copies the drops assigned to a flat monster index onto the monster. Callers start at
        /// -100000 when the wave has no start index; that never matches a key, so nothing attaches.
        /// </summary>
        private void AttachExDrop(int nIndex, MonsterData pMonster)
        {
            if (!m_szMIndexExDrop.ContainsKey(nIndex)) return;
            List<int[]> szDropInfo = m_szMIndexExDrop[nIndex];
            for (int i = 0; i < szDropInfo.Count; i ++) pMonster.AddDeathDropItem(szDropInfo[i]);
        }
        /// <summary>
        /// Activates areas 1..n, where n is every used wave when AutoActivateNextMonsterWave is on,
        /// and at most 1 otherwise (0 with no waves). Already active areas are skipped. An area
        /// whose CanActive check fails is not added to m_szActiveArea, so it is retried on the next
        /// call. With bAutAc the trigger is also opened right away, after OnInit when m_bIsJiaoHu
        /// is set.
        /// </summary>
        private void ActiveNArea(bool bAutAc = false)
        {
            int nActiveCount = m_pFAUGame.AutoActivateNextMonsterWave ? m_nCanAWaves : Mathf.Min(1, m_nCanAWaves);
            for(int i=0;i< nActiveCount; i++)
            {
                if (m_szActiveArea.Contains(i+1)) continue;
                // When both layouts exist, the dynamic config wins.
                if (m_pPosCfg != null)
                {
                    var pACfg = m_pPosCfg.m_szIAList[i];
                    if (!pACfg.CanActive(m_szEndGameIds, m_szClearArea)) continue;
                    GameAcBase pAc = m_pGameAcMgr.OnSatrt(pACfg.m_nTouchID, CreateDynamicPosMonster, pACfg);
                    if (bAutAc)
                    {
                        if (pAc.m_bIsJiaoHu) pAc.OnInit();
                        m_pGameAcMgr.OnOpenAc(new List<int> { pACfg.m_nTouchID });
                    }
                }
                else if(m_szInArea != null)
                {
                    BFACfg.InsideAInfo pInArea = m_szInArea.m_szIAList[i];
                    if(pInArea.m_szAModuleList.Count <= 0)
                    {
                        Fun.YJErr($"当前尝尽区域{i+1}对应的模块数量为空，配置非法！！");
                        continue;
                    }
                    // The first module is made the working one before CanActive, and its
                    // m_nTouchID names the trigger registered below.
                    pInArea.InitPSCfg();
                    pInArea.SetWorkModule(pInArea.m_szAModuleList[0]);
                    if (!pInArea.CanActive(m_szEndGameIds, m_szClearArea)) continue; 
                    GameAcBase pAc = m_pGameAcMgr.OnSatrt(pInArea.m_pCurModule.m_nTouchID, CreateStaticPosMonster, pInArea);
                    if (bAutAc)
                    {
                        if (pAc.m_bIsJiaoHu) pAc.OnInit();
                        m_pGameAcMgr.OnOpenAc(new List<int> { pInArea.m_pCurModule.m_nTouchID });
                    }
                }
                m_szActiveArea.Add(i+1);
            }
        }
        /// <summary>
        /// Records ids 1..m_nCanAWaves as tracked waves in m_szWCMArea, skipping duplicates;
        /// HaveInDB, HaveFABD and FABDClear read this list.
        /// </summary>
        private void InitWaveAreaTracking()
        {
            for (int i = 0; i < m_nCanAWaves; i++)
            {
                int waveId = i + 1;
                if (!m_szWCMArea.Contains(waveId)) m_szWCMArea.Add(waveId);
            }
        }
        /// <summary>
        /// Trigger callback for a dynamic area. It resets the replacement task name, broadcasts
        /// AreaMGChanged with the empty name, then refuses a second spawn for an area that already
        /// holds monsters or is waiting on its delay. Otherwise DealyCreateMonster runs after the
        /// area's m_nDealyMilSec. The timer id is kept in m_szDealyCMTimer so StopAllCMTimer can
        /// cancel it.
        /// </summary>
        private void CreateDynamicPosMonster(TargetableObj fromObj, FAUPosCfg.AreaCfg pArea)
        {
            m_sCurReplaceName = "";
            int nIndex = m_pPosCfg.m_szIAList.IndexOf(pArea);
            var pGamePlay = GamePlay.GetOwner(gameObject);
            SynEventHandler.ExecuteEvent<int, string>(pGamePlay, "AreaMGChanged", nIndex + 1, m_sCurReplaceName);              
            if (m_szMonsterInfo.ContainsKey(nIndex + 1) || m_szDelayCreateStaticArea.Contains(nIndex + 1))
            {
                Fun.YJErr(string.Format("区域{0}重复刷新怪物，检查是否有相同的区域id，或者对应的触发器多次触发", nIndex + 1));
                return;
            }
            m_szMGroupInfo.TryGetValue(nIndex, out var szGroup);
            if (szGroup == null) return;
            // Marked pending before the timer starts, so a repeated trigger during the delay is
            // rejected by the check above.
            m_szDelayCreateStaticArea.Add(nIndex + 1);
            m_szDealyCMTimer.Add(m_pFAUGame.m_gamePlay.m_timer.DelayMilliseconds(pArea.m_nDealyMilSec, () =>
            {
                m_szDelayCreateStaticArea.Remove(nIndex + 1);
                DealyCreateMonster(nIndex);
            }));
        }
        /// <summary>
        /// Applies the current node's wave element event to the wave being spawned. This happens
        /// only when the wave's 1-based id is in m_szEvtWaveIndices and both the wave bonus config
        /// and the event exist. A replace event swaps szOrginMonster for the event's group and may
        /// set bSkipMonsterCT from notUseCT. A more-monsters event spawns its extra group here into
        /// szCEMonster and registers it as the event's wait list. Returns true (caller must
        /// register the wait list) for replace and other event types, false otherwise.
        /// </summary>
        private bool AddWaveEleEvt(DRCPNMGBAttAddCfg pMGAddCfg, int nIndex, ref List<List<int>> szOrginMonster, List<MonsterData> szCEMonster,DRCPNFAMGInfo pMInfo , List<DRCPNMonster> szCfgMonsters,out bool bSkipMonsterCT, BFACfg.InsideAInfo pInArea=null)
        {
            bSkipMonsterCT = false;
            if (pMGAddCfg == null) return false;
            if (!m_pFAUGame.CurFNode.m_szEvtWaveIndices.Contains(nIndex + 1)) return false;
            var bSimulateEff = m_pFAUGame.CurURScn.ForcePlayCreateEff(nIndex + 1)||pMGAddCfg.m_nPCreateEff>0;
            var pEleEvt = DRCPNMGBAttAddCfg.GetEleEvtDirect(m_pFAUGame.CurFNode.m_nEvtEGId);
            if (pEleEvt == null) return false;
            m_pFAUGame.m_evtEleMgr.CreateWaveEvlEvt(nIndex + 1, pEleEvt);
            if (pEleEvt.m_nType == DRCPNFAEleEvt.EVT_WAVE_REPLACE_MONST)
            {
                // m_szEffData[0] is the replacement group id; if that group is missing the
                // original list stays and true is still returned.
                var pMAddGroup = DRCPNFAMGInfo.GetFAMGroup(pEleEvt.m_szEffData[0]);
                if (pMAddGroup != null)
                {
                    szOrginMonster = pMAddGroup.GetMonserInfo();
                    bSkipMonsterCT = pEleEvt.notUseCT == 1;
                    Fun.YJLog("MGChanged task name to " + pEleEvt.m_sTaskName);
                    m_sCurReplaceName = pEleEvt.m_sTaskName;
                    var pGamePlay = GamePlay.GetOwner(gameObject);
                    SynEventHandler.ExecuteEvent<int, string>(pGamePlay, "AreaMGChanged", nIndex + 1, pEleEvt.m_sTaskName);
                }
            }
            else if(pEleEvt.m_nType == DRCPNFAEleEvt.EVT_WAVE_MORE_MONST)
            {
                int [] szAddAttr = pMGAddCfg.m_szAttrInfo;
                var szMAddGroup = DRCPNFAMGInfo.GetFAMGroup(pEleEvt.m_szEffData[0]);
                var pWaveMonInfo = new WaveMonsterData(nIndex + 1);
                // Extra monsters always face 180, whatever the layout.
                int nRotate = 180;
                if (szMAddGroup == null) return false;
                DRCPNMonster pMCfg;
                List<List<int>> szCMonsterInfo = szMAddGroup.GetMonserInfo();
                int nMWId = m_pMWaves.Id;
                for (int i = 0; i < szCMonsterInfo.Count; i++)
                {
                    int nCount = szCMonsterInfo[i][1];
                    DRCPNMonster.m_szDict.TryGetValue(szCMonsterInfo[i][0], out pMCfg);
                    // The bonus is the basic attributes for this monster looked up against the
                    // wave's own group pMInfo, plus the config's m_szAttrInfo; game-mode
                    // attributes are not added on this path.
                    int[] nAddAttr = DRCPNFAMGBasicAttr.GetAddAttr(pMInfo.Id, szCMonsterInfo[i][0]);
                    nAddAttr = DRCPNAttrInfo.AddExtraBasicAttData(nAddAttr, szAddAttr);
                    while (nCount > 0)
                    {
                        BFACfg.PosInfo pPosInfo = null;
                        List<int> patrolInfo = null;
                        // Without a static area, positions come from m_pPosCfg using the monster's
                        // random order and its preferred order list.
                        if (pInArea == null) pPosInfo = m_pPosCfg.GetFreePos(pMCfg.GetRandomOrder(), pMCfg.m_szPOrder.ToList());
                        else {
                            pPosInfo = GetInAreaPos(pMCfg, true, pInArea, transform.position, new Vector3(STATIC_M_POS_DIS, STATIC_M_POS_DIS, STATIC_M_POS_DIS), szCMonsterInfo[i][3]);
                            if (pPosInfo.m_nPatrol > 0)
                            {
                                // A patrol position gives patrol info of [remaining count, patrol
                                // id].
                                patrolInfo = new List<int> { nCount, pPosInfo.m_nPatrol };
                            }
                        }
                        var pMType = m_pFAUGame.m_gamePlay.m_npcManager.CreateMonsterData(szCMonsterInfo[i][0], pMGAddCfg.m_nLogicMLvl, m_pFAUGame.DefenceForce, pWaveMonInfo, pPosInfo.m_szPos, nRotate, szCMonsterInfo[i][4],nMWId,nIndex+1,patrolInfo,0, nAddAttr, pMGAddCfg.m_nMonsterLvl, bSimulateEff);
                        szCEMonster.Add(pMType);
                        szCfgMonsters.Add(pMType.MonsterCfgData);
                        // Entry [2] is a per-entry creation delay in milliseconds.
                        DealyEqueueMonseter(szCMonsterInfo[i][2], pMType);
                        nCount--;
                    }
                }
                // The extra monsters alone become the event's wait list. They also stay in
                // szCEMonster, so the caller's wave list includes them.
                m_pFAUGame.m_evtEleMgr.AddWaveEvtWaitMonster(nIndex + 1, 0, szCEMonster);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Spawns a dynamic-layout wave by 0-based index. Positions are laid out from the partner's
        /// lock position and facing. Each monster gets level and attribute bonuses from the wave
        /// config plus game-mode attributes, is created now or after its own delay, and receives
        /// its weighted extra drops. Then counter types, event skills and config drops are applied.
        /// The list becomes the area's live monsters with a dead count of 0, and a changed expected
        /// amount is stored and broadcast. Runs from the area timer and from
        /// ForceCreateMonsterWave.
        /// </summary>
        private void DealyCreateMonster(int nIndex)
        {
            m_pFAUGame.OnWMStartBring(nIndex);
            var pArea = m_pPosCfg.m_szIAList[nIndex];
            m_szMGroupInfo.TryGetValue(nIndex, out var szGroup);
            Fun.YJLog($"Active create monster area {nIndex}");
            var szMArea = m_pFAUGame.GetGroupMonsterInfo(szGroup);
            DRCPNMonster pMCfg;
            List<MonsterData> szCEMonster = new List<MonsterData>();
            WaveMonsterData pWaveMonInfo = new WaveMonsterData(nIndex + 1);
            Fun.YJLog(string.Format("Create monster group {0} monster detial {1}", szGroup.Id, Fun.ListToString(szMArea)));
            Partner pPartner = m_pFAUGame.m_gamePlay.GetPartner();
            UnityEngine.Vector3 pLockPos = pPartner.m_pCharacterDataMgr.GetLockPos();
            UnityEngine.Vector3 pFightRight = pPartner.m_pCharacterDataMgr.transform.TransformDirection(Vector3.right);
            UnityEngine.Vector3 pFightUp = Vector3.forward;
            // InitArea receives the lock position, the partner's right in world space and world
            // forward as the area's axes.
            m_pPosCfg.InitArea(pLockPos, pFightRight, pFightUp);
            int nMWId = m_pMWaves.Id;
            // -100000 marks a wave without a start index, so AttachExDrop finds nothing for it.
            int nStartWaveIndex = -100000;
            if (m_szWaveMStartIndex.ContainsKey(nIndex)) nStartWaveIndex = m_szWaveMStartIndex[nIndex];
            // Every dynamic spawn faces 180.
            int nRotate = 0x00;
            nRotate += 180;
            // curMonsterWave must be set before ApplyEvtExtraSkills, which reads it to find the
            // wave.
            m_pFAUGame.curMonsterWave = nIndex;
            m_pFAUGame.SetSkillCallMonsterStageWaveContext(nIndex + 1, szGroup.Id);
            // The per-wave bonus config is keyed by the mode template, node depth and 1-based
            // wave. Without one, levels stay 1 and no config attributes, counter types or config
            // drops apply.
            DRCPNMGBAttAddCfg pMGBCfg = DRCPNMGBAttAddCfg.GetCfg(m_pFAUGame.CurGMCfg.TPId, m_pFAUGame.CurFNode.m_nDepth, nIndex + 1);
            int nMLvl = 1;
            int nLogicMLvl = 1;
            int [] szAddAttr = null;
            int []szGMAddAttr = m_pFAUGame.m_gamePlay.m_game.GameModeMonsterAttr();
            var bSimulateEff = m_pFAUGame.CurURScn.ForcePlayCreateEff(nIndex+1);
            if(pMGBCfg!=null)
            {
                nMLvl = pMGBCfg.m_nMonsterLvl;
                nLogicMLvl = pMGBCfg.m_nLogicMLvl;
                szAddAttr = pMGBCfg.m_szAttrInfo;
                bSimulateEff |= pMGBCfg.m_nPCreateEff > 0;
            }
            List<DRCPNMonster> szCfgMonsters = new List<DRCPNMonster>();
            // Must run before the loop: a replace event swaps szMArea, and a more-monsters event
            // has already added its monsters to szCEMonster and szCfgMonsters.
            bool bAddEleEvt = AddWaveEleEvt(pMGBCfg, nIndex, ref szMArea, szCEMonster, szGroup, szCfgMonsters,out bool bSkipMonsterCT);
            // 检查副本是否为怪物替换组模式并替换第一次刷怪的怪物
            if (m_pFAUGame.GameMode == GameMode.OrchardWarMode)
            {
                pMGBCfg?.ReplaceFirstCreateMonsterIdForOrchardWar(szMArea, (m_pFAUGame as OrchardWarMode)?.OrchardWarBossId ?? 0);
            }
            for (int i = 0; i < szMArea.Count; i++)
            {
                int nCount = szMArea[i][1];
                DRCPNMonster.m_szDict.TryGetValue(szMArea[i][0], out pMCfg);
                Fun.YJLog(string.Format("Create monster {0} amount {1} with group {2} teamId {3} after {4} mil seconds.", szMArea[i], nCount, nMWId, nIndex,pArea.m_nDealyMilSec));
                int[] nAddAttr = DRCPNFAMGBasicAttr.GetAddAttr(szGroup.Id, szMArea[i][0]);
                nAddAttr = DRCPNAttrInfo.AddExtraBasicAttData(nAddAttr, szAddAttr);
                nAddAttr = DRCPNAttrInfo.AddExtraBasicAttData(nAddAttr, szGMAddAttr);
                while (nCount > 0)
                {
                    BFACfg.PosInfo pPosInfo= m_pPosCfg.GetFreePos(pMCfg.GetRandomOrder(), pMCfg.m_szPOrder.ToList());
                    var pMType = m_pFAUGame.m_gamePlay.m_npcManager.CreateMonsterData(szMArea[i][0], nLogicMLvl, m_pFAUGame.DefenceForce, pWaveMonInfo, pPosInfo.m_szPos, nRotate, szMArea[i][4],nMWId,nIndex+1,null,0, nAddAttr, nMLvl, bSimulateEff);
                    szCEMonster.Add(pMType);
                    szCfgMonsters.Add(pMType.MonsterCfgData);
                    DealyEqueueMonseter(szMArea[i][2], pMType);
                    // Advances through this wave's slice of the flat index space built in
                    // InitAreaMosterInfo.
                    AttachExDrop(nStartWaveIndex++, pMType);
                    nCount--;
                }
            }
            // A replace event with notUseCT == 1 skips DistributeMonsterCTs.
            if(!bSkipMonsterCT)
            {
                if (pMGBCfg != null) pMGBCfg.DistributeMonsterCTs(szCEMonster);
            }
            ApplyEvtExtraSkills(szCEMonster);
            if (szCEMonster.Count > 0)
            {
                // Only when AddWaveEleEvt returned true; the more-monsters event has already
                // registered its own list.
                if (bAddEleEvt) m_pFAUGame.m_evtEleMgr.AddWaveEvtWaitMonster(nIndex + 1, 0, szCEMonster);
                if (pMGBCfg != null)
                {
                    // Config drops are keyed by position in szCEMonster; keys at or past the list
                    // end are skipped.
                    var dict = pMGBCfg.GetExDropInfo(m_pFAUGame.m_gamePlay, szCfgMonsters, m_pFAUGame.WaveDropUserItem);
                    foreach (var item in dict)
                    {
                        if (szCEMonster.Count <= item.Key) continue;
                        for (int i = 0; i < item.Value.Count; i++) szCEMonster[item.Key].AddDeathDropItem(item.Value[i]);
                    }
                }
                // Dictionary.Add throws on an existing id. The duplicate checks in
                // CreateDynamicPosMonster and ForceCreateMonsterWave keep an area from spawning
                // twice while its list exists.
                m_szMonsterInfo.Add(nIndex + 1, szCEMonster);
                m_szDMAmountInfo.Add(nIndex + 1, 0);
            }
            // The expected amount is corrected to the count actually built. For example, a group
            // set at 6 that a replace event turns into 4 monsters stores 4 and broadcasts
            // AreaMAChaned with 4. Nothing is sent when the counts match.
            if (!(m_szMAmountInfo.ContainsKey(nIndex + 1) && m_szMAmountInfo[nIndex + 1] == szCfgMonsters.Count))
            {
                if (m_szMAmountInfo.ContainsKey(nIndex + 1)) m_szMAmountInfo[nIndex + 1] = szCfgMonsters.Count;
                else m_szMAmountInfo.Add(nIndex + 1, szCfgMonsters.Count);
                Fun.YJLog(string.Format("MGChanged task monster amount to {0}", szCfgMonsters.Count));
                var pGamePlay = GamePlay.GetOwner(gameObject);
                SynEventHandler.ExecuteEvent<int, int>(pGamePlay, "AreaMAChaned", nIndex + 1, szCfgMonsters.Count);
            }
        }
        /// <summary>
        /// A delay of 0 or less creates the monster now. Otherwise creation is timed, and the id is
        /// kept in m_szDealyEqueueTimer for StopAllCMTimer.
        /// </summary>
        private void DealyEqueueMonseter(int nDealyMilSec, MonsterData pMonster)
        {
            if (nDealyMilSec <= 0)
            {
                m_pFAUGame.m_gamePlay.m_npcManager.CreateMonster(pMonster);
                return;
            }
            long nTimerId = m_pFAUGame.m_gamePlay.m_timer.DelayMilliseconds(nDealyMilSec, () =>
            {
                m_pFAUGame.m_gamePlay.m_npcManager.CreateMonster(pMonster);
            });
            m_szDealyEqueueTimer.Add(nTimerId);
        }
        /// <summary>
        /// Appends the current node event's extraSkills after each monster's existing
        /// evtExtraSkills, but only for the wave in curMonsterWave. Nothing happens without a node,
        /// an event for that wave, or a non-empty skill list; null monster entries are skipped.
        /// </summary>
        private void ApplyEvtExtraSkills(List<MonsterData> szCEMonster)
        {
            if (m_pFAUGame.CurFNode == null) return;
            if (!m_pFAUGame.CurFNode.m_szEvtWaveIndices.Contains(m_pFAUGame.curMonsterWave+1)) return;
            var pEleEvt = DRCPNMGBAttAddCfg.GetEleEvtDirect(m_pFAUGame.CurFNode.m_nEvtEGId);
            if (pEleEvt == null) return;
            int [] szExtraSkills = pEleEvt.extraSkills;
            if (szExtraSkills == null || szExtraSkills.Length == 0) return;
            for (int i = 0; i < szCEMonster.Count; i++)
            {
                var pMData = szCEMonster[i];
                if (pMData == null) continue;
                List<int> szSkills = new List<int>();
                if(pMData.evtExtraSkills.Length > 0) szSkills.AddRange(pMData.evtExtraSkills);
                szSkills.AddRange(pEleEvt.extraSkills);
                pMData.evtExtraSkills = szSkills.ToArray();
            }
        }

        /// <summary>
        /// 暂停期间停止当前Timer触发的怪物刷新
        /// </summary>
        public void StopAllCMTimer()
        {
            // Cancels pending area spawns and clears the pending set, so those areas can be
            // triggered again, then cancels per-monster creation delays.
            for (int i = 0; i < m_szDealyCMTimer.Count; i++)
            {
                long nTimerId = m_szDealyCMTimer[i];
                // Cancel takes the id by ref here, so a local copy of the list element is passed.
                m_pFAUGame.m_gamePlay.m_timer.Cancel(ref nTimerId);
            }
            m_szDealyCMTimer.Clear();
            m_szDelayCreateStaticArea.Clear();
            for (int i = 0; i < m_szDealyEqueueTimer.Count; i++) m_pFAUGame.m_gamePlay.m_timer.Cancel(m_szDealyEqueueTimer[i]);
            m_szDealyEqueueTimer.Clear();
        }
        /// <summary>
        /// 分配房间掉落物品信息
        /// </summary>
        private void DispatchExDropItem(List<int> szMIndexs, List<int> szMWeight, int nTotalWeight)
        {
            // For every partner, items from the node's extra drop config are dealt out to flat
            // monster indices by weighted draw. Each pick stores the item's first three values
            // plus the show config id under that index in m_szMIndexExDrop. Each partner starts
            // with a full pool.
            var nExDropMId = m_pFAUGame.CurFNode.m_nMExDropId;
            // Returns only when there is neither a drop id above 0 nor any monster index.
            if (nExDropMId <= 0 && !(szMIndexs.Count > 0)) return;  /// E外掉落随机分配在怪物身上上
            foreach (var player in m_pFAUGame.m_gamePlay.GetPartners())
            {
                var szDropItems = player.m_dropItemMgr.GetItemByDropCfg(nExDropMId, player.m_pData.partnerCfgData.m_nExitDropIndex, new List<int>(), DropItemHelper.Reason.YanShengEWaiDiaoLuo);
                int nShowCfgId = -1;
                var pDR = DRCPNDropModuleInfo.GetDropModelInfo(nExDropMId);
                if(pDR != null) nShowCfgId = pDR.m_nShowCfgID;
                // Working copies per partner; picked entries are removed from the copies, never
                // from the originals.
                List<int> szOrginIndexs = new List<int>(szMIndexs);
                List<int> szOrginWeight = new List<int>(szMWeight);
                for (int i = 0; i < szDropItems.Count; i ++)
                {
                    var szDInfo = szDropItems[i];
                    // A value in 1..the highest remaining running weight is picked against the
                    // running weights; the first weight at or above it wins. E.g. weights 2, 5, 10
                    // and a roll of 4 pick the second monster. A taken monster is removed so drops
                    // spread out, and the pool refills once empty.
                    int nRand = UnityEngine.Random.Range(0, szOrginWeight.Count > 0 ? szOrginWeight[szOrginWeight.Count - 1] : nTotalWeight) + 1;
                    for (int j = 0; j < szOrginWeight.Count; j++)
                    {
                        if(nRand <= szOrginWeight[j])
                        {
                            // The show config id stays -1 when the drop module info is missing.
                            int[] szWDrop = new int[] { szDInfo[0], szDInfo[1], szDInfo[2], nShowCfgId};
                            if (m_szMIndexExDrop.ContainsKey(szOrginIndexs[j])) m_szMIndexExDrop[szOrginIndexs[j]].Add(szWDrop);
                            else m_szMIndexExDrop.Add(szOrginIndexs[j], new List<int[]> { szWDrop});
                            szOrginWeight.RemoveAt(j);
                            szOrginIndexs.RemoveAt(j);
                            if (szOrginIndexs.Count <= 0)
                            {
                                szOrginIndexs = new List<int>(szMIndexs);
                                szOrginWeight = new List<int>(szMWeight);
                            }
                            break;
                        }
                    }
                    szDInfo[2]--;
                }
            }
        }
        /// <summary>
        /// Trigger callback form, which respects the module delay.
        /// </summary>
        private void CreateStaticPosMonster(TargetableObj fromObj, BFACfg.InsideAInfo pInArea)
        {
            CreateStaticPosMonster(fromObj, pInArea, false);
        }
        /// <summary>
        /// Spawns a static-layout wave. Without bIgnoreAreaDelay it broadcasts the reset
        /// replacement name and rejects an area already spawned or pending. If the first module has
        /// a delay, it marks the area pending and re-enters itself with bIgnoreAreaDelay after the
        /// delay. The spawn mirrors DealyCreateMonster, except that positions come from
        /// GetInAreaPos with patrol info and the point's own Y rotation. A missing group returns
        /// after OnWMStartBring.
        /// </summary>
        private void CreateStaticPosMonster(TargetableObj fromObj, BFACfg.InsideAInfo pInArea, bool bIgnoreAreaDelay)
        {
            m_sCurReplaceName = "";
            int nIndex = m_szInArea.m_szIAList.IndexOf(pInArea);
            int nAreaId = nIndex + 1;
            if(!bIgnoreAreaDelay)SynEventHandler.ExecuteEvent<int, string>(GamePlay.GetOwner(gameObject), "AreaMGChanged", nAreaId, m_sCurReplaceName);

            if (m_szMonsterInfo.ContainsKey(nAreaId) || m_szDelayCreateStaticArea.Contains(nAreaId))
            {
                Fun.YJErr(string.Format("区域{0}重复刷新怪物，检查是否有相同的区域id，或者对应的触发器多次触发", nIndex + 1));
                return;
            }
            // Reset to the first module on each call, so the delay and positions come from it.
            pInArea.SetWorkModule(pInArea.m_szAModuleList[0]);
            int delayMilSec = pInArea.m_pCurModule.m_nDealyMilSec;
            if (!bIgnoreAreaDelay && delayMilSec > 0)
            {
                m_szDelayCreateStaticArea.Add(nAreaId);

                Fun.YJLog($"Delay active static monster area {nAreaId} after {delayMilSec} mil seconds.");
                long nTimerId = m_pFAUGame.m_gamePlay.m_timer.DelayMilliseconds(delayMilSec, () =>
                {
                    // Removed before re-entry so the duplicate check lets the delayed spawn
                    // through.
                    m_szDelayCreateStaticArea.Remove(nAreaId);
                    CreateStaticPosMonster(fromObj, pInArea, true);
                });
                m_szDealyCMTimer.Add(nTimerId);
                return;
            }

            Fun.YJLog($"Active create monster area {nAreaId}");
            m_pFAUGame.OnWMStartBring(nIndex);
            m_szMGroupInfo.TryGetValue(nIndex, out var szGroup);
            if (szGroup == null) return;
            List<List<int>> szMArea = m_pFAUGame.GetGroupMonsterInfo(szGroup);
            List<MonsterData> szCEMonster = new List<MonsterData>();
            WaveMonsterData pWaveMonInfo = new WaveMonsterData(nIndex + 1);
            Fun.YJLog(string.Format("Create monster group {0} monster detial {1}", szGroup.Id, Fun.ListToString(szMArea)));
            int nMWId = m_pMWaves.Id;
            int nStartWaveIndex = -100000;
            if (m_szWaveMStartIndex.ContainsKey(nIndex)) nStartWaveIndex = m_szWaveMStartIndex[nIndex];
            m_pFAUGame.curMonsterWave = nIndex;
            m_pFAUGame.SetSkillCallMonsterStageWaveContext(nIndex + 1, szGroup.Id);
            var pMGBCfg = DRCPNMGBAttAddCfg.GetCfg(m_pFAUGame.CurGMCfg.TPId, m_pFAUGame.CurFNode.m_nDepth, nIndex + 1);
            int nMLvl = 1;
            int nLogicMLvl = 1;
            int[] szAddAttr = null;
            int[] szGMAddAttr = m_pFAUGame.m_gamePlay.m_game.GameModeMonsterAttr();
            var bSimulateEff = m_pFAUGame.CurURScn.ForcePlayCreateEff(nIndex + 1);
            if (pMGBCfg != null)
            {
                nMLvl = pMGBCfg.m_nMonsterLvl;
                nLogicMLvl = pMGBCfg.m_nLogicMLvl;
                szAddAttr = pMGBCfg.m_szAttrInfo;
                bSimulateEff |= pMGBCfg.m_nPCreateEff > 0;
            }
            List<DRCPNMonster> szCfgMonsters = new List<DRCPNMonster>();
            bool bAddEleEvt = AddWaveEleEvt(pMGBCfg, nIndex, ref szMArea, szCEMonster, szGroup, szCfgMonsters,out bool bSkipMonsterCT, pInArea);
            // 检查副本是否为怪物替换组模式并替换第一次刷怪的怪物
            if (m_pFAUGame.GameMode == GameMode.OrchardWarMode)
            {
                pMGBCfg?.ReplaceFirstCreateMonsterIdForOrchardWar(szMArea, (m_pFAUGame as OrchardWarMode)?.OrchardWarBossId ?? 0);
            }
            for (int i = 0; i < szMArea.Count; i++)
            {
                int nCount = szMArea[i][1];
                DRCPNMonster.m_szDict.TryGetValue(szMArea[i][0], out var pMCfg);
                Fun.YJLog(string.Format("Create monster {0} amount {1} with group {2} teamId {3} after {4} mil seconds.", Fun.ListToString(szMArea[i]), nCount, nMWId, nAreaId,delayMilSec));
                int[] nAddAttr = DRCPNFAMGBasicAttr.GetAddAttr(szGroup.Id, szMArea[i][0]);
                nAddAttr = DRCPNAttrInfo.AddExtraBasicAttData(nAddAttr, szAddAttr);
                nAddAttr = DRCPNAttrInfo.AddExtraBasicAttData(nAddAttr, szGMAddAttr);
                while (nCount > 0)
                {
                    // Entry [3] is a preferred position id, tried before the monster's own order.
                    BFACfg.PosInfo pPosInfo = GetInAreaPos(pMCfg, true, pInArea, transform.position, new Vector3(STATIC_M_POS_DIS, STATIC_M_POS_DIS, STATIC_M_POS_DIS), szMArea[i][3]);
                    List<int> patrolInfo = null;
                    if (pPosInfo.m_nPatrol > 0)
                    {
                        patrolInfo = new List<int> { nCount, pPosInfo.m_nPatrol };
                    }
                    // The rotation comes from the chosen position point, not a fixed value.
                    MonsterData pMType = m_pFAUGame.m_gamePlay.m_npcManager.CreateMonsterData(szMArea[i][0], nLogicMLvl, m_pFAUGame.DefenceForce, pWaveMonInfo, pPosInfo.m_szPos, pPosInfo.m_nYRotate, szMArea[i][4],nMWId,nAreaId, patrolInfo,0, nAddAttr, nMLvl, bSimulateEff);
                    DealyEqueueMonseter(szMArea[i][2], pMType);
                    szCEMonster.Add(pMType);
                    szCfgMonsters.Add(pMType.MonsterCfgData);
                    AttachExDrop(nStartWaveIndex++, pMType);
                    nCount--;
                }
            }
            
            if(!bSkipMonsterCT)
            {
                if (pMGBCfg != null) pMGBCfg.DistributeMonsterCTs(szCEMonster);
            }
            ApplyEvtExtraSkills(szCEMonster);
            if (szCEMonster.Count > 0)
            {
                if (bAddEleEvt) m_pFAUGame.m_evtEleMgr.AddWaveEvtWaitMonster(nIndex + 1, 0, szCEMonster);
                if(pMGBCfg != null)
                {
                    var dict = pMGBCfg.GetExDropInfo(m_pFAUGame.m_gamePlay, szCfgMonsters, m_pFAUGame.WaveDropUserItem);
                    foreach (var item in dict)
                    {
                        if (szCEMonster.Count <= item.Key) continue;
                        for(int i=0;i< item.Value.Count;i++) szCEMonster[item.Key].AddDeathDropItem(item.Value[i]);
                    }
                }
                m_szMonsterInfo.Add(nAreaId, szCEMonster);
                m_szDMAmountInfo.Add(nAreaId, 0);
            }
            if(!(m_szMAmountInfo.ContainsKey(nAreaId) && m_szMAmountInfo[nAreaId] == szCfgMonsters.Count))
            {
                if (m_szMAmountInfo.ContainsKey(nAreaId)) m_szMAmountInfo[nAreaId] = szCfgMonsters.Count;
                else m_szMAmountInfo.Add(nAreaId, szCfgMonsters.Count);
                Fun.YJLog(string.Format("MGChanged task monster amount to {0}" ,szCfgMonsters.Count));
                var pGamePlay = GamePlay.GetOwner(gameObject);
                SynEventHandler.ExecuteEvent<int, int>(pGamePlay, "AreaMAChaned", nAreaId, szCfgMonsters.Count);
            }
        }
        /// <summary>
        /// Tries the priority position id (when above 0), then each id in the monster's m_szPOrder,
        /// then any free point of the area. If all fail on the first pass, the area's sorted points
        /// are regenerated around orginPos within halfBorder and the search runs once more with
        /// bReGen false. A second failure logs and returns a new point at the local position of
        /// GetPartner()'s partner.
        /// </summary>
        public BFACfg.PosInfo GetInAreaPos(DRCPNMonster pMCfg,bool bReGen, BFACfg.InsideAInfo pInArea, Vector3 orginPos, Vector3 halfBorder, int prorityPId=0)
        {
            BFACfg.PosInfo pPos = null;
            if(prorityPId>0)
            {
                pPos = pInArea.GetPos(prorityPId);
                if (pPos != null) return pPos;
            }
            for (int i = 0; i < pMCfg.m_szPOrder.Length; i++)
            {
                pPos = pInArea.GetPos(pMCfg.m_szPOrder[i]);
                if (pPos != null) return pPos;
            }
            pPos = pInArea.GetFreePos();
            if (pPos != null) return pPos;
            else if(!bReGen)
            {
                Fun.YJErr($"{m_pFAUGame.m_pFAURoot.name} 当前场景区域 {pInArea.m_nInsideIdx} 没有配置任何位置点,卡牌士兵刷新到玩家脚下.");
                Partner pPartner = m_pFAUGame.m_gamePlay.GetPartner();
                pPos = new BFACfg.PosInfo(pPartner.transform.localPosition);
                return pPos;
            }
            pInArea.GenSortedPos(orginPos, halfBorder);
            return GetInAreaPos(pMCfg,false, pInArea, orginPos, halfBorder, prorityPId);
        }
        /// <summary>
        /// Looks up a static position for a 1-based wave id, clamped into the configured areas:
        /// with 3 areas, wave 0 uses area 1 and wave 7 uses area 3. Returns null for a missing
        /// monster config or static layout, a null area, or an area with no modules. An area
        /// without a working module gets its first one.
        /// </summary>
        public BFACfg.PosInfo GetStaticMonsterPos(DRCPNMonster pMCfg, int nWaveIndex, int prorityPId = 0)
        {
            if(pMCfg == null || m_szInArea == null || m_szInArea.m_szIAList == null || m_szInArea.m_szIAList.Count <= 0)
            {
                return null;
            }

            int resolvedWaveIndex = Mathf.Clamp(nWaveIndex - 1, 0, m_szInArea.m_szIAList.Count - 1);
            BFACfg.InsideAInfo pInArea = m_szInArea.m_szIAList[resolvedWaveIndex];
            if(pInArea == null)
            {
                return null;
            }

            if(pInArea.m_pCurModule == null)
            {
                if(pInArea.m_szAModuleList == null || pInArea.m_szAModuleList.Count <= 0)
                {
                    Fun.YJErr($"WordEffect_2005 static spawn skipped, area module missing. roomId={m_pCurRule?.Id}, areaIndex={resolvedWaveIndex + 1}");
                    return null;
                }
                pInArea.SetWorkModule(pInArea.m_szAModuleList[0]);
            }

            return GetInAreaPos(pMCfg, true, pInArea, transform.position, new Vector3(STATIC_M_POS_DIS, STATIC_M_POS_DIS, STATIC_M_POS_DIS), prorityPId);
        }
        /// <summary>
        /// 当怪物加载成功
        /// </summary>
        public void OnMonsterLoaded(Monster pMonster)
        {
            if (m_szInArea == null) return; // 动态产出怪物不用处理
            // A loaded monster found in a static area's live list gets that area's positive
            // m_fFeelRadius, passed as both entries to OnSetSpuerFOVRadius.
            foreach (var item in m_szMonsterInfo)
            {
                if (item.Value.Contains(pMonster.m_MonsterData))
                {
                    int nIndex = item.Key - 1;
                    if (m_szInArea.m_szIAList.Count > nIndex)
                    {
                        float feelRadius = m_szInArea.m_szIAList[nIndex].m_fFeelRadius;
                        if (feelRadius > 0)
                        {
                            float[] feelRadiusArr = { feelRadius, feelRadius };
                            pMonster.AITree.Aiinfo.OnSetSpuerFOVRadius(feelRadiusArr);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 当前怪物死亡
        /// </summary>
        public void OnMonsterDead(Monster pMonster)
        {
            // Removes the monster from the first area list holding it, then ends the loop with
            // break. An area whose list becomes empty records its id as the last completed wave
            // and joins m_szClearArea, and in auto mode more areas are activated. Its dead count
            // rises by one either way. In manual mode, once every live list is empty, the mode is
            // told that all active waves are cleared.
            foreach (var item in m_szMonsterInfo)
            {
                if (item.Value.Remove(pMonster.m_MonsterData))
                {
                    if (item.Value.Count <= 0)
                    {
                        m_nLastCompletedWaveIndex = item.Key;
                        // The area stays in m_szMonsterInfo with an empty list, so the
                        // duplicate-spawn checks keep blocking it.
                        m_szClearArea.Add(item.Key);
                        if (m_pFAUGame.AutoActivateNextMonsterWave) ActiveNArea(true);
                    }
                    m_szDMAmountInfo[item.Key]++;
                    if (!m_pFAUGame.AutoActivateNextMonsterWave && m_szMonsterInfo.Values.All(monsters => monsters.Count<=0))
                    {
                        m_pFAUGame.OnAllActiveMonsterWavesCleared();
                    }
                    break;
                }
            }
        }
    }
}
