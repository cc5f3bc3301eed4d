/*
 * Tracks encounter NPCs and the monster waves they spawn. CreateElement places NPCs for element
 * groups, and LoadElement places them from saved entries. Each NPC's config and group id are
 * recorded, keyed by NpcData or NPC id. When a controller calls StartEleFight, waves are spawned
 * in order, either at once or through timers, and a per-NPC cursor marks the next wave.
 * OnMonsterDead declares success once the last wave is out and every tracked monster is dead. The
 * time-out callback declares failure and may reset the encounter. Timer handles are kept in
 * dictionaries so that ResetEle and ClearFightInfo can cancel them before their callbacks read
 * state that has been removed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using TrueSync;

namespace JalveDex
{
    public class EnFightEleMgr
    {
        // Cur Load 
        EnFightEleState m_pCurLoadEleState = null;
        /// <summary>
        /// Supplies the rule config used for free positions and the position area, the defence
        /// force passed to each monster, the wave counter and the progress counter AddFEleAmount.
        /// </summary>
        FAUnitMode m_pFAUnitGame = null;
        /// <summary>
        /// Supplies the NPC manager, the timer service and the partner, whose position and facing
        /// anchor spawn areas and drops.
        /// </summary>
        GamePlay m_gamePlay;
        /// <summary>
        /// Total monster count over all waves, per NPC id. InitAllMGInfo recomputes it each time a
        /// fight starts.
        /// </summary>
        private Dictionary<int, int> m_szAllMAmount = new Dictionary<int, int>();
        /// <summary>
        /// Wave infos cached per NPC id by InitAllMGInfo. GetMGroup prefers this cache over the
        /// config.
        /// </summary>
        private Dictionary<int, List<DRCPNFAMGInfo>> m_szAllMGInfo = new Dictionary<int, List<DRCPNFAMGInfo>>();

        // Save and Load fight ele
        private Dictionary<int, EnFightEleState> m_szCashEleState = new Dictionary<int, EnFightEleState>();

        /// <summary>
        /// Handles of the timers that create monster entities after a per-entry delay, kept per NPC
        /// id so that time-out, reset and clear can cancel them.
        /// </summary>
        private Dictionary<int, List<long>> m_szDealyEqueueTimer = new Dictionary<int, List<long>>();

        //__Cur Process
        // EnNpcId - EnTimer
        private Dictionary<int, long> m_szEFCMTimer = new Dictionary<int, long>();

        // EnNpcId - UTimer
        private Dictionary<int, long> m_szEFEndTimer = new Dictionary<int, long>();

        // NpcId - NpcEnFightCtrl
        private Dictionary<NpcData, NpcEnFightCtrl> m_szEFNpcCtrl = new Dictionary<NpcData, NpcEnFightCtrl>();

        // NpcId - DRCPNFAEleEnFight
        private Dictionary<NpcData, DRCPNFAEleEnFight> m_szEnFightInfo = new Dictionary<NpcData, DRCPNFAEleEnFight>();


        // EnNPcId - MList
        private Dictionary<int, List<MonsterData>> m_szEnFightMonster = new Dictionary<int, List<MonsterData>>();
        //EnNpcId - NextEnIndex
        private Dictionary<int, int> m_szEnIndex = new Dictionary<int, int>();
        // NpcId GroupId
        private Dictionary<int, int> m_szGroupInfo = new Dictionary<int, int>();
        /// <summary>
        /// Timers that call HideGuildIcon, added only by CreateElement for elements with a positive
        /// show time.
        /// </summary>
        private Dictionary<int, long> m_szHGIconTimer = new Dictionary<int, long>();

        // NpcId - Prev create monster time
        private Dictionary<int, float> m_szPrevCMTime = new Dictionary<int, float>();
        // EnNpId - SrtTime
        private Dictionary<int, float> m_szStartTime = new Dictionary<int, float>();

        public EnFightEleMgr(FAUnitMode pFAunitGame, GamePlay gamePlay)
        {
            this.m_pFAUnitGame = pFAunitGame;
            this.m_gamePlay = gamePlay;
        }

        /// <summary>
        /// Builds one entry per known encounter NPC: its config's NPC id, its group id, its state,
        /// and a position list with the yaw appended. LoadElement hands each such entry to
        /// EnFightEleState.
        /// </summary>
        public ArrayList SaveEleState()
        {
            ArrayList result = new ArrayList();
            foreach (KeyValuePair<NpcData, DRCPNFAEleEnFight> npcPairs in this.m_szEnFightInfo)
            {
                ArrayList state = new ArrayList();
                int nNpcId = npcPairs.Key.Id;
                state.Add(npcPairs.Value.m_nNPCId);
                // The indexer throws if the group is missing. CreateElement and LoadElement always
                // add the group together with the fight info, so the two stay in step.
                state.Add(this.m_szGroupInfo[nNpcId]);
                this.m_szEFNpcCtrl.TryGetValue(npcPairs.Key, out NpcEnFightCtrl oEnFightCtrl);
                if (oEnFightCtrl != null)
                {
                    // A won encounter whose config does not set m_bWinKeep is left out of the
                    // result altogether, so it is not recreated on load.
                    if (oEnFightCtrl.CurState == NpcEnFightCtrl.EN_NPC_STATE_SUCCESS && !npcPairs.Value.m_bWinKeep)
                        continue;
                    // Any state ordered below success is saved as common, so an unfinished fight
                    // restarts from scratch after a load. Success and higher states are saved as
                    // they are.
                    if (oEnFightCtrl.CurState < NpcEnFightCtrl.EN_NPC_STATE_SUCCESS)
                        state.Add(NpcEnFightCtrl.EN_NPC_STATE_COMMON);
                    else
                        state.Add(oEnFightCtrl.CurState);
                }
                else
                {
                    // No controller has started this NPC yet, so the state loaded for it is
                    // carried forward. A fresh NPC falls back to common.
                    if (this.m_szCashEleState.ContainsKey(npcPairs.Key.Id))
                        state.Add(this.m_szCashEleState[npcPairs.Key.Id].NPCState);
                    else
                        state.Add(NpcEnFightCtrl.EN_NPC_STATE_COMMON);
                }
                // Index 2 is the state just added, after the NPC id and the group id.
                Fun.YJLog($"Save EleId:{npcPairs.Value.Id} state {state[2]}");
                ArrayList nNPos = Fun.V3ToArrList(npcPairs.Key.Position, 100);
                // The yaw is stored as an integer scaled by 100 and truncated, so 123.456 degrees
                // is saved as 12345.
                nNPos.Add((int)(npcPairs.Key.Rotation.eulerAngles.y*100f));
                state.Add(nNPos);
                result.Add(state);
            }
            return result;
        }

        /// <summary>
        /// Appends, for each non-null monster, its config monster id to szMIds and its position
        /// plus scaled yaw to szMPos. Both lists must already exist. A null szMonster leaves them
        /// untouched.
        /// </summary>
        public static void GetMonsterData(System.Collections.Generic.List<MonsterData> szMonster, ref ArrayList szMIds, ref ArrayList szMPos)
        {
            if (szMonster != null)
            {
                for(int i = 0; i < szMonster.Count; i++)
                {
                    if (szMonster[i] == null)
                        continue;
                    szMIds.Add(szMonster[i].MonsterCfgData.m_nMonsterID);
                    ArrayList pos = null;
                    // A spawned Monster's transform is read in preference to the data's stored
                    // position, so a monster that has moved is recorded where it stands.
                    Monster monster = szMonster[i].m_pTargetableObj as Monster;
                    if (monster != null)
                    {
                        pos = Fun.V3ToArrList(monster.transform.position, 100);
                        pos.Add((int)(monster.transform.rotation.eulerAngles.y * 100f));
                    }
                    else
                    {
                        pos = Fun.V3ToArrList(szMonster[i].Position, 100);
                        pos.Add((int)(szMonster[i].Rotation.eulerAngles.y * 100f));
                    }
                    szMPos.Add(pos);
                }
            }
        }
        /// <summary>
        /// Parses every entry first, then creates the NPCs, skipping entries whose config lookup
        /// fails. Dictionary.Add throws on a repeated NPC id, so earlier state must be cleared with
        /// ClearFightInfo before loading again.
        /// </summary>
        public void LoadElement(ArrayList szData)
        {
            List<EnFightEleState> szElements = new List<EnFightEleState>();
            for (int i = 0; i < szData.Count; i++)
                szElements.Add(new EnFightEleState(szData[i] as ArrayList));
            for (int i = 0; i < szElements.Count; i++)
            {
                Fun.YJLog($"EleId :{szElements[i].EleCfgData?.Id} state {szElements[i].NPCState}");
                DRCPNFAEleEnFight pCfg = szElements[i].EleCfgData;
                if (pCfg == null)
                    continue;
                // Set for the length of CreateNpc_Room, so that GetNpcState returns this entry's
                // state. The new NPC's id is only added to m_szCashEleState after creation
                // returns.
                this.m_pCurLoadEleState = szElements[i];
                // The w component of NpcPos is the saved yaw.
                NpcData pCurEnNpc = this.m_gamePlay.m_npcManager.CreateNpc_Room(pCfg.m_nNPCId, szElements[i].NpcPos, new Vector3(0, szElements[i].NpcPos.w, 0), 0);
                m_szCashEleState.Add(pCurEnNpc.Id, szElements[i]);
                m_szEnFightInfo.Add(pCurEnNpc, pCfg);
                m_szGroupInfo.Add(pCurEnNpc.Id, szElements[i].GroupId);
                // Wave cursor starts at 0; StartEleFight overwrites it when the fight starts.
                this.m_szEnIndex.Add(pCurEnNpc.Id, 0);
            }
            // Cleared so that later GetNpcState calls look up by NPC id again.
            this.m_pCurLoadEleState = null;
        }

        /// <summary>
        /// Gives the state to restore for an NPC: the entry being loaded if a load is in progress,
        /// otherwise the cached loaded state for its id, otherwise common.
        /// </summary>
        public int GetNpcState(NpcData pNpc)
        {
            if (this.m_pCurLoadEleState != null)
                return this.m_pCurLoadEleState.NPCState;
            else
            {
                if (m_szCashEleState.ContainsKey(pNpc.Id))
                    return m_szCashEleState[pNpc.Id].NPCState;
                else
                    return NpcEnFightCtrl.EN_NPC_STATE_COMMON;
            }
        }


        /// <summary>
        /// 创建所有场景上的战斗物件
        /// </summary>
        /// <param name="szEles"></param>
        public void CreateElement(List<EleGroupInfo> szEles)
        {
            for (int i = 0; i < szEles.Count; i++)
            {
                // The group's point types restrict where a free position may be picked. A group
                // with no config passes an empty list.
                DRCPNFACEGInfo pGroupPInfo = DRCPNFACEGInfo.GetCfgData(szEles[i].GroupId);
                List<int> szPointTp = new List<int>();
                if (pGroupPInfo != null)
                    szPointTp.AddRange(pGroupPInfo.m_szPTypes);
                Vector3 v3Rot = szEles[i].EleRot;
                Vector3 v3Pos = szEles[i].ElePos;

                // Only elements without a fixed position get a free point. GetFreePos may also
                // replace the rotation through the ref argument.
                if (!szEles[i].UseExistPos)
                    v3Pos = m_pFAUnitGame.RuleCfg.GetFreePos(szPointTp, ref v3Rot);

                DRCPNFAEleEnFight pCfg = DRCPNFAEleEnFight.GetCfgData(szEles[i].EleCfg.m_nEleEffId);
                // An element whose effect config is missing gets no NPC and no records.
                if (pCfg == null)
                    continue;
                
                NpcData pCurEnNpc = m_gamePlay.m_npcManager.CreateNpc_Room(pCfg.m_nNPCId, v3Pos, v3Rot, 0);
                
                this.m_szEnFightInfo.Add(pCurEnNpc, pCfg);
                this.m_szGroupInfo.Add(pCurEnNpc.Id, szEles[i].GroupId);
                // SHow GuildEle
                if (szEles[i].EleCfg.m_nGIShowSec != 0)
                {
                    // A positive show time schedules HideGuildIcon after that many seconds. Zero
                    // or a negative value schedules nothing.
                    if (szEles[i].EleCfg.m_nGIShowSec < 0)
                        continue;

                    // The handle is kept so that ResetEle and ClearFightInfo can cancel the call.
                    this.m_szHGIconTimer.Add(pCurEnNpc.Id,
                        this.m_gamePlay.m_timer.Delay(szEles[i].EleCfg.m_nGIShowSec,
                        () => this.HideGuildIcon(pCurEnNpc.Id)));
                }
            }
        }
        void HideGuildIcon(int nNpcId)
        {
        }
        /// <summary>
        /// Empties every per-NPC record and cancels all end, wave, icon and delayed-creation
        /// timers. This step matters because their callbacks index the cleared dictionaries
        /// directly, and some of those lookups would throw.
        /// </summary>
        public void ClearFightInfo()
        {
            Fun.YJLog("610101 Clear Fight Info.");
            this.m_szEnFightInfo.Clear();
            this.m_szEFNpcCtrl.Clear();
            this.m_szEnIndex.Clear();
            this.m_szGroupInfo.Clear();
            long longAction;
            foreach (KeyValuePair<int, long> pair in this.m_szEFEndTimer)
            {
                longAction = pair.Value;
                this.m_gamePlay.m_timer.Cancel(longAction);
            }
            this.m_szEFEndTimer.Clear();
            foreach (KeyValuePair<int, long> pair in this.m_szEFCMTimer)
            {
                longAction = pair.Value;
                this.m_gamePlay.m_timer.Cancel(longAction);
            }
            this.m_szEFCMTimer.Clear();
            foreach (KeyValuePair<int, long> pair in m_szHGIconTimer)
            {
                longAction = pair.Value;
                this.m_gamePlay.m_timer.Cancel(longAction);
            }
            m_szHGIconTimer.Clear();
            this.m_szEnFightMonster.Clear();
            this.m_szCashEleState.Clear();
            this.m_szStartTime.Clear();
            this.m_szPrevCMTime.Clear();
            foreach (KeyValuePair<int, List<long>> pairs in this.m_szDealyEqueueTimer)
            {
                for (int i = 0; i < pairs.Value.Count; i++)
                    m_gamePlay.m_timer.Cancel(pairs.Value[i]);
            }
            this.m_szDealyEqueueTimer.Clear();
        }


        /// <summary>
        /// Rebuilds the wave cache for one NPC. It removes the old entries, stores GetMGInfo for
        /// each wave index below TotalMWaves, and sums their monster amounts. For example, waves of
        /// 3 and 5 monsters give a total of 8.
        /// </summary>
        private void InitAllMGInfo(int nNpcId, DRCPNFAEleEnFight pEle)
        {
            this.m_szAllMGInfo.Remove(nNpcId);
            this.m_szAllMAmount.Remove(nNpcId);

            int nTotalValidCount = pEle.TotalMWaves();
            List<DRCPNFAMGInfo> szInfos = new List<DRCPNFAMGInfo>();
            int nAllCount = 0;
            for (int i = 0; i < nTotalValidCount; i++)
            {
                DRCPNFAMGInfo pMG = pEle.GetMGInfo(i);
                szInfos.Add(pMG);
                nAllCount += pMG.GetMAmount();
            }
            
            this.m_szAllMGInfo.Add(nNpcId, szInfos);
            this.m_szAllMAmount.Add(nNpcId, nAllCount);
        }
        /// <summary>
        /// Returns the cached wave when the cache exists and covers nIndex. Otherwise it asks the
        /// config, so with 3 cached waves an index of 4 comes from pEle.
        /// </summary>
        private DRCPNFAMGInfo GetMGroup(int nNpcId, DRCPNFAEleEnFight pEle, int nIndex)
        {
            this.m_szAllMGInfo.TryGetValue(nNpcId, out List<DRCPNFAMGInfo> szInfos);
            if (szInfos == null || nIndex >= szInfos.Count)
                return pEle.GetMGInfo(nIndex);
            else
                return szInfos[nIndex];
        }
        // #Ele
        public void StartEleFight(NpcData pNpc, NpcEnFightCtrl pCtrl)
        {

            // The controller is registered before the NPC is checked, and Add throws if the same
            // NpcData starts again without ResetEle or ResetProcessEle removing it first.
            this.m_szEFNpcCtrl.Add(pNpc, pCtrl);

            DRCPNFAEleEnFight pCurCfg = null;
            if (!this.m_szEnFightInfo.ContainsKey(pNpc))
                return;

            pCurCfg = this.m_szEnFightInfo[pNpc];
            // A time-out is armed, and a start time recorded, only when m_nMaxSec is positive.
            // Otherwise the fight can end only by clearing its waves.
            if (pCurCfg.m_nMaxSec > 0)
            {
                long uStartMax = this.m_gamePlay.m_timer.Delay(pCurCfg.m_nMaxSec, () => this.FAEnFightTimeOut(pNpc.Id));
                this.m_szEFEndTimer.Add(pNpc.Id, uStartMax);
                this.m_szStartTime.Add(pNpc.Id, UnityEngine.Time.time);
            }
            this.m_szPrevCMTime.Add(pNpc.Id, UnityEngine.Time.time);
            // The cache is built before any wave spawns, so GetMGroup below reads from it.
            this.InitAllMGInfo(pNpc.Id, pCurCfg);
            this.m_szAllMAmount.TryGetValue(pNpc.Id, out int nPrevAmount);
            int nMonsterAmount = 0;
            int nParIndex = 0;
            int nTotalValidCount = pCurCfg.TotalMWaves();
            // Spawns every zero-delay wave at once, in order, up to the first delayed wave. That
            // wave gets one timer, and its index is kept as the cursor; with no delayed wave the
            // cursor is the wave count.
            while (nParIndex < nTotalValidCount)
            {
                // next group
                {
                    // Holds the wave's GetMGDealSec value, used as the delay before that wave:
                    // zero or less spawns the wave now, a positive value delays it by that many
                    // seconds.
                    nMonsterAmount = pCurCfg.GetMGDealSec(nParIndex);
                    // 立刻产生
                    if (nMonsterAmount <= 0)
                    {
                        DRCPNFAMGInfo oMGInfo = this.GetMGroup(pNpc.Id, pCurCfg, nParIndex);
                        // A missing wave aborts the start. Waves already spawned stay, and no wave
                        // timer is armed.
                        if (oMGInfo == null)
                            return;
                        this.CreateEnFightMonster(oMGInfo, pNpc, nParIndex, pCurCfg);
                    }
                    // 延时产生
                    else
                    {
                        if (!this.m_szEnIndex.ContainsKey(pNpc.Id))
                            this.m_szEnIndex.Add(pNpc.Id, nParIndex);
                        else
                            this.m_szEnIndex[pNpc.Id] = nParIndex;
                        long uDelaySec = this.m_gamePlay.m_timer.Delay(nMonsterAmount, () => this.DealyCreateEnFightMonster(pNpc.Id));
                        // Add throws if a wave timer is already recorded for this NPC. Such timers
                        // are removed when they fire, on time-out and on reset.
                        this.m_szEFCMTimer.Add(pNpc.Id, uDelaySec);
                        break;
                    }
                }
                nParIndex++;
            }
            // Reached with nParIndex equal to the count only when no delayed wave was found. For
            // delays [0,0,0], all three waves spawn and the cursor becomes 3, which marks the last
            // wave as out for OnMonsterDead. For delays [0,0,5,0], waves 0 and 1 spawn, the cursor
            // stays at 2 and a 5 second timer is armed.
            if (nParIndex >= nTotalValidCount)
                this.m_szEnIndex[pNpc.Id] = nParIndex;
        }
        /// <summary>
        /// Runs when a wave timer fires, or early from OnMonsterDead when m_bCreateWhenClear is
        /// set. It spawns the wave at the cursor and then continues as StartEleFight does.
        /// </summary>
        void DealyCreateEnFightMonster(int nEnNpcId)
        {
            // The pending timer is removed and cancelled first, so that an early spawn is not
            // repeated when the timer fires, and so that the Add below does not throw on an
            // existing key.
            if (this.m_szEFCMTimer.ContainsKey(nEnNpcId))
            {
                long uDealyEnMonsterTimerCreateEnMonster = this.m_szEFCMTimer[nEnNpcId];
                this.m_szEFCMTimer.Remove(nEnNpcId);
                this.m_gamePlay.m_timer.Cancel(ref uDealyEnMonsterTimerCreateEnMonster);
            }

            DRCPNFAEleEnFight pCurCfg = null;
            // The cursor must exist, or the indexer throws. ResetEle and ClearFightInfo remove
            // cursors only while also cancelling this timer.
            int nParIndex = this.m_szEnIndex[nEnNpcId];
            NpcData pNpc = null;
            // m_szEnFightInfo is keyed by NpcData, so the NPC and its config are found by a linear
            // search on id.
            foreach (KeyValuePair<NpcData, DRCPNFAEleEnFight> pairs in this.m_szEnFightInfo)
            {
                if (pairs.Key.Id == nEnNpcId)
                {
                    pNpc = pairs.Key;
                    pCurCfg = pairs.Value;
                    break;
                }
            }
            if (pCurCfg == null)
                return;
            int nMonsterAmount = 0;
            DRCPNFAMGInfo pMGInfo = this.GetMGroup(nEnNpcId, pCurCfg, nParIndex);
            this.CreateEnFightMonster(pMGInfo, pNpc, nParIndex, pCurCfg);
            
            nParIndex++;
            int nTotalValidCount = pCurCfg.TotalMWaves();
            while (nParIndex < nTotalValidCount)
            {
                // next group
                {
                    nMonsterAmount = pCurCfg.GetMGDealSec(nParIndex);
                    if (nMonsterAmount <= 0)
                    {
                        // Unlike StartEleFight, later waves are read straight from the config. A
                        // null wave stops the loop and leaves the cursor on it.
                        pMGInfo = pCurCfg.GetMGInfo(nParIndex);
                        if(pMGInfo == null)///读取配置表时为null
                        {
                            break;
                        }
                        this.CreateEnFightMonster(pMGInfo, pNpc, nParIndex, pCurCfg);
                    }
                    else
                    {
                        this.m_szEFCMTimer.Add(nEnNpcId, m_gamePlay.m_timer.Delay(nMonsterAmount, () => this.DealyCreateEnFightMonster(nEnNpcId)));
                        break;
                    }
                }
                nParIndex++;
            }
            // For a cursor of 2 with delays [0,0,5,0,0], wave 2 spawns, then waves 3 and 4, and
            // the cursor becomes 5, the wave count.
            this.m_szEnIndex[nEnNpcId] = nParIndex;
        }
        /// <summary>
        /// Creates the monster data for one wave and queues each entity's creation. It also records
        /// the wave's monsters under the encounter NPC's id, which OnMonsterDead counts down.
        /// </summary>
        void CreateEnFightMonster(DRCPNFAMGInfo pMInfo, NpcData pNpcData, int nIndex, DRCPNFAEleEnFight pCfg)
        {
            this.m_szPrevCMTime[pNpcData.Id] = UnityEngine.Time.time;
            int nNpcId = pNpcData.Id;
            FAUPosCfg pPosCfg = m_pFAUnitGame.RuleCfg.GetComponent<FAUPosCfg>();

            // Each entry is read by index: 0 is the monster id, 1 the count, 2 the creation delay
            // in milliseconds and 4 the value passed on to CreateMonsterData.
            List<List<int>> szMonster = pMInfo.GetMonserInfo();

            List<MonsterData> szCurMonster = new List<MonsterData>();
            MonsterCreateData_Base pMCreate = new MonsterCreateData_Base();
            pMCreate.InitData(MonsterFrom.FAENFight, -1, -1);
            Vector3 v3Pos = this.m_gamePlay.GetPartner().GetTSPos();
            Vector3 v3Right = this.m_gamePlay.GetPartner().transform.TransformDirection(Vector3.right);
            Vector3 v3Forword = this.m_gamePlay.GetPartner().transform.TransformDirection(Vector3.forward);
            // The spawn area is recentred on the partner's current position and facing for every
            // wave, limited by the config's valid points.
            pPosCfg.InitArea(v3Pos, v3Right, v3Forword, pCfg.PointValid);

            // The encounter NPC's id is passed as the team id, together with the wave index, for
            // each monster.
            int nTeamId = nNpcId;
            m_pFAUnitGame.curMonsterWave = nIndex;
            for (int j = 0; j < szMonster.Count; j++)
            {
                int nRestAmount = szMonster[j][1];
                Fun.YJLog($"Create EnFight monster {szMonster[j]} amount {nRestAmount} with group {nTeamId} teamId {nIndex}");
                DRCPNMonster pMCfg = DRCPNMonster.GetConfig(szMonster[j][0]);
                while (nRestAmount > 0)
                {
                    // A free point of the encounter's area, or the partner's position when none is
                    // left. Each entry's delay (index 2) and module (index 4) apply per monster.
                    var pPos = pMCfg != null ? pPosCfg.GetFreePos(pMCfg.GetRandomOrder(), pMCfg.m_szPOrder.ToList()) : null;
                    if (pPos == null) pPos = new BFACfg.PosInfo(v3Pos);
                    MonsterData pMonster = m_gamePlay.m_npcManager.CreateMonsterData(szMonster[j][0], m_gamePlay.m_game.GetMonsterLvl(szMonster[j][0]),
                        m_pFAUnitGame.DefenceForce, pMCreate, pPos.m_szPos, pPos.m_nYRotate, szMonster[j][4], nTeamId, nIndex);
                    szCurMonster.Add(pMonster);
                    // The data exists from this point and is tracked in szCurMonster, but the
                    // entity may appear only after the entry's delay.
                    DealyEqueueMonseter(szMonster[j][2], pMonster, nNpcId);
                    nRestAmount--;
                }
            }

            // A wave that yields no monsters creates no list for the NPC.
            if (szCurMonster.Count > 0)
            {
                if (this.m_szEnFightMonster.ContainsKey(nNpcId))
                    this.m_szEnFightMonster[nNpcId].AddRange(szCurMonster);
                else
                    this.m_szEnFightMonster.Add(nNpcId, szCurMonster);
            }
        }
        /// <summary>
        /// Creates the entity at once when the delay is zero or negative. Otherwise it schedules
        /// creation after nDealyMilSec milliseconds and files the handle under the encounter so
        /// that it can be cancelled.
        /// </summary>
        void DealyEqueueMonseter(int nDealyMilSec, MonsterData pMonster, int nNpcId)
        {
            if (nDealyMilSec <= 0)
                m_gamePlay.m_npcManager.CreateMonster(pMonster);
            else
            {
                long uTimer = m_gamePlay.m_timer.DelayMilliseconds(nDealyMilSec, () =>
                {
                    this.m_gamePlay.m_npcManager.CreateMonster(pMonster);
                });
                if (m_szDealyEqueueTimer.ContainsKey(nNpcId))
                    m_szDealyEqueueTimer[nNpcId].Add(uTimer);
                else
                    m_szDealyEqueueTimer.Add(nNpcId, new List<long>() { uTimer });
            }
        }
        // #Func
        public bool OnMonsterDead(Monster pMonster)
        {
            int nLeftEleMonsterId = -1;
            foreach (KeyValuePair<int, List<MonsterData>> pairs in this.m_szEnFightMonster)
            {
                // The first list holding this monster's data is found. The emptied list stays in
                // the dictionary.
                if (pairs.Value.Remove(pMonster.m_MonsterData))
                {
                    if (pairs.Value.Count <= 0)
                        nLeftEleMonsterId = pairs.Key;
                    break;
                }
            }
            // The result is false when the monster belongs to no encounter or its encounter still
            // has monsters. It is true only when this death emptied an encounter's list.
            if (nLeftEleMonsterId == -1)
                return false;
            foreach (KeyValuePair<NpcData, DRCPNFAEleEnFight> pair in this.m_szEnFightInfo)
            {
                if (pair.Key.Id == nLeftEleMonsterId)
                {
                    int nNextIndex = this.m_szEnIndex[pair.Key.Id];
                    // With the cursor at or past the wave count, no wave is still pending, so the
                    // encounter is won. The controller must have been registered by StartEleFight,
                    // or the indexer throws.
                    if (pair.Value.TotalMWaves() <= nNextIndex)
                    {
                        this.HideGuildIcon(pair.Key.Id);
                        this.m_szEFNpcCtrl[pair.Key].SetEnNpcState(NpcEnFightCtrl.EN_NPC_STATE_SUCCESS);
                        // The time-out is cancelled so that a win cannot later be overwritten by a
                        // failure.
                        if (this.m_szEFEndTimer.TryGetValue(pair.Key.Id, out long uEndTimer))
                        {
                            this.m_gamePlay.m_timer.Cancel(ref uEndTimer);
                            this.m_szEFEndTimer.Remove(pair.Key.Id);
                        }
                        if (pair.Value.m_nWinDropId > 0)
                        {
                            Partner pPartner = m_gamePlay.GetPartner();
                            PartnerData PData = pPartner.m_pData;
                            Vector3 v3Dir = Vector3.forward;
                            pPartner.m_dropItemMgr.DroppedItems(pair.Value.m_nWinDropId, pair.Key.Position, v3Dir, PData.partnerCfgData.m_nExitDropIndex, DropItemHelper.Reason.EnFightWin);
                        }
                        // Records one unit of progress for the NPC's group, keyed by this
                        // element's config id.
                        this.m_pFAUnitGame.AddFEleAmount(m_szGroupInfo[pair.Key.Id], DRCPNFAEleInfo.SaveProcess(DRCPNFAEleTypeInfo.EnFight, pair.Value.Id), DRCPNFAEleInfo.GetEleId(DRCPNFAEleTypeInfo.EnFight, pair.Value.Id), 1);
                    }
                    else if (pair.Value.m_bCreateWhenClear)
                        DealyCreateEnFightMonster(pair.Key.Id);
                }
            }
            return true;
        }
        /// <summary>
        /// Time-out callback armed by StartEleFight. It marks the encounter failed, drops loss
        /// items, cancels the next wave, and then either resets the encounter for a restart or
        /// removes its remaining monsters and records progress.
        /// </summary>
        void FAEnFightTimeOut(int nNpcId)
        {
            bool bCanReStart = false;
            foreach (KeyValuePair<NpcData, DRCPNFAEleEnFight> pair in this.m_szEnFightInfo)
            {
                if (pair.Key.Id == nNpcId)
                {
                    bCanReStart |= pair.Value.m_nFCanReStart > 0;
                    this.HideGuildIcon(pair.Key.Id);
                    this.m_szEFNpcCtrl[pair.Key].SetEnNpcState(NpcEnFightCtrl.EN_NPC_STATE_FAILED);
                    if (pair.Value.m_nLoseDropId > 0)
                    {
                        Partner pPartner = this.m_gamePlay.GetPartner();
                        PartnerData PData = pPartner.m_pData;
                        Vector3 v3Dir = Vector3.forward;
                        pPartner.m_dropItemMgr.DroppedItems(pair.Value.m_nLoseDropId, pair.Key.Position, v3Dir, PData.partnerCfgData.m_nExitDropIndex, DropItemHelper.Reason.EnFightLose);
                    }
                    this.m_szEFCMTimer.TryGetValue(nNpcId, out long uEnCreateTimer);
                    // TryGetValue yields 0 when no entry exists, and 0 is treated as no pending
                    // wave timer.
                    if (uEnCreateTimer != 0)
                    {
                        this.m_gamePlay.m_timer.Cancel(ref uEnCreateTimer);
                        this.m_szEFCMTimer.Remove(nNpcId);
                    }
                    // A restartable encounter is reset and its controller unregistered, so that
                    // StartEleFight can register it again.
                    if (bCanReStart)
                    {
                        this.ResetEle(pair.Key, this.m_szEFNpcCtrl[pair.Key]);
                        this.m_szEFNpcCtrl.Remove(pair.Key);
                    }
                    // After ResetEle the monster list is gone, so a restartable encounter always
                    // leaves here. Only non-restartable encounters count progress, the same way a
                    // win does.
                    if (!this.m_szEnFightMonster.ContainsKey(nNpcId))
                    {
                        if (pair.Value.m_nFCanReStart <= 0)
                            this.m_pFAUnitGame.AddFEleAmount(m_szGroupInfo[nNpcId], DRCPNFAEleInfo.SaveProcess(DRCPNFAEleTypeInfo.EnFight, pair.Value.Id), DRCPNFAEleInfo.GetEleId(DRCPNFAEleTypeInfo.EnFight, pair.Value.Id), 1);
                        break;
                    }

                    List<MonsterData> szCurEnMonster = this.m_szEnFightMonster[nNpcId];
                    for (int i = szCurEnMonster.Count - 1; i >= 0; i--)
                    {
                        // Data whose entity was never created has no Monster object, so its
                        // pending entity is hidden by id instead.
                        Monster pMonster = szCurEnMonster[i].m_pTargetableObj as Monster;
                        if (pMonster == null)
                            GameManager.ResEntityLoader.HideEntity(szCurEnMonster[i].Id);
                        else
                            pMonster.OnDestroyEntity();
                    }

                    szCurEnMonster.Clear();

                    if (pair.Value.m_nFCanReStart <= 0)
                        this.m_pFAUnitGame.AddFEleAmount(m_szGroupInfo[nNpcId], DRCPNFAEleInfo.SaveProcess(DRCPNFAEleTypeInfo.EnFight, pair.Value.Id), DRCPNFAEleInfo.GetEleId(DRCPNFAEleTypeInfo.EnFight, pair.Value.Id), 1);

                    // Delayed creations are cancelled so that monsters removed above are not
                    // created afterwards.
                    if (this.m_szDealyEqueueTimer.ContainsKey(nNpcId))
                    {
                        for (int i = 0; i < this.m_szDealyEqueueTimer[nNpcId].Count; i++)
                            m_gamePlay.m_timer.Cancel(this.m_szDealyEqueueTimer[nNpcId][i]);
                        this.m_szDealyEqueueTimer.Remove(nNpcId);
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Resets every encounter whose controller is in the process state. The NPCs are collected
        /// first and removed after the loop, because removing from a Dictionary during foreach
        /// throws InvalidOperationException.
        /// </summary>
        public void ResetProcessEle()
        {
            List<NpcData> szRemoveNpc = new List<NpcData>();
            foreach (KeyValuePair<NpcData, NpcEnFightCtrl> pair in this.m_szEFNpcCtrl)
            {
                if (pair.Value.CurState != NpcEnFightCtrl.EN_NPC_STATE_PROCESS)
                    continue;
                szRemoveNpc.Add(pair.Key);
                this.ResetEle(pair.Key, pair.Value);
            }
            for (int i = 0; i < szRemoveNpc.Count; i++)
            {
                this.m_szEFNpcCtrl.Remove(szRemoveNpc[i]);
            }
        }
        /// <summary>
        /// Clears one encounter's running state: its timers, wave cursor, monsters and times, and
        /// then the controller's own state. Its config and group entries stay, so it can be started
        /// again. Callers remove the controller from m_szEFNpcCtrl themselves.
        /// </summary>
        void ResetEle(NpcData pNpc, NpcEnFightCtrl pCtrl)
        {
            if (this.m_szDealyEqueueTimer.TryGetValue(pNpc.Id, out List<long> szTimers))
            {
                for (int i = 0; i < szTimers.Count; i++)
                    this.m_gamePlay.m_timer.Cancel(szTimers[i]);
                this.m_szDealyEqueueTimer.Remove(pNpc.Id);
            }
            // The cursor goes together with the wave timer cancelled below, since the timer's
            // callback reads the cursor with an indexer.
            this.m_szEnIndex.Remove(pNpc.Id);

            if (this.m_szEFEndTimer.TryGetValue(pNpc.Id, out long uTemp))
            {
                this.m_gamePlay.m_timer.Cancel(ref uTemp);
                this.m_szEFEndTimer.Remove(pNpc.Id);
            }
            if (this.m_szEFCMTimer.TryGetValue(pNpc.Id, out uTemp))
            {
                this.m_gamePlay.m_timer.Cancel(ref uTemp);
                this.m_szEFCMTimer.Remove(pNpc.Id);
            }

            if (this.m_szHGIconTimer.TryGetValue(pNpc.Id, out uTemp))
            {
                this.m_gamePlay.m_timer.Cancel(ref uTemp);
                m_szHGIconTimer.Remove(pNpc.Id);
            }
            if (this.m_szEnFightMonster.TryGetValue(pNpc.Id, out List<MonsterData> szCurEnMonster))
            {
                for (int i = szCurEnMonster.Count - 1; i >= 0; i--)
                {
                    Monster pMonster = szCurEnMonster[i].m_pTargetableObj as Monster;
                    if (pMonster == null)
                        GameManager.ResEntityLoader.HideEntity(szCurEnMonster[i].Id);
                    else
                        pMonster.OnDestroyEntity();
                }
            }
            this.m_szEnFightMonster.Remove(pNpc.Id);

            this.m_szStartTime.Remove(pNpc.Id);
            this.m_szPrevCMTime.Remove(pNpc.Id);

            this.HideGuildIcon(pNpc.Id);
            pCtrl.ResetEle();
        }
        void StopCurEle()
        {

        }
    }
}
