using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Battle;
using Battle.Grpc;
using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// The run's timers, counters and end: what the other FAUnitMode parts call to clear a room, keep
    /// the scene cooldowns, and finish the run with the battle manager.
    /// </summary>
    public partial class FAUnitMode
    {
        public enum MissionState
        {
            None = 0,
            Gaming = 1,
            GameEnd = 2,
        }

        public const int DIAMOND_BROKEN_MIL_SEC = 3000;
        public const float CHANGE_ROOM_AC_DEALY_SCE = 1f;
        public const int AccTanlentPercentValue = 10000;
        // Seconds a run and a room may last when the config gives none.
        private const int DEFAULT_GAME_MAX_SEC = 3600;
        private const int DEFAULT_ROOM_MAX_SEC = 600;

        protected List<uint> m_szMonsterNetID = new List<uint>();
        private int m_nReChangeLeft = 0;
        private bool m_bRewardEnergyPreCostDone = false;
        private readonly List<TrueSync.MonsterData> m_szDeathMonsters = new List<TrueSync.MonsterData>();

        public MissionState CurMissionState { get; set; } = MissionState.None;
        public int PayTwice => m_nPayTwice;
        public bool WaveDropUserItem => m_gamePlay.IsRewardMode();

        public virtual int GameModeMaxSec() { return DEFAULT_GAME_MAX_SEC; }
        public virtual int GetRoomMaxSec() { return DEFAULT_ROOM_MAX_SEC; }

        /// <summary>
        /// The clocks run from the room's start; a room's end stops them until the next room.
        /// </summary>
        protected void InitTimer()
        {
            m_gamePlay.m_timer.Cancel(m_pLeftTimeCounter);
            m_fPrevTime = m_gamePlay.m_time;
            m_bTimerWork = true;
            // One tick a second takes the elapsed time off the run's and the room's clocks; the room
            // times out when either reaches zero.
            m_pLeftTimeCounter = m_gamePlay.m_timer.LoopDelayMilliseconds(1000, () =>
            {
                float fNow = m_gamePlay.m_time;
                float fDelta = fNow - m_fPrevTime;
                m_fPrevTime = fNow;
                if (!m_bTimerWork || m_pTimePaused || m_bGFinished) return;
                LeftSec = Mathf.Max(0, LeftSec - fDelta);
                CRLeftSec = Mathf.Max(0, CRLeftSec - fDelta);
                if (LeftSec <= 0) GameFinished(GFReason.ROOM_TIMEOUT, false);
            });
        }

        protected void SetTimerWorkState(bool bWork)
        {
            m_bTimerWork = bWork;
            m_fPrevTime = m_gamePlay.m_time;
        }

        protected void StopTimer(bool bRoomOnly)
        {
            m_bTimerWork = false;
            if (!bRoomOnly) m_gamePlay.m_timer.Cancel(m_pLeftTimeCounter);
        }

        protected void InitFinghtUIInfo()
        {
            m_gamePlay.m_room.m_pRoomNetworkEntity.Networktime = LeftSec;
        }

        protected void InitMapData(int nMapId)
        {
            m_sCurMRScn = DRCPNMapInfo.GetConfig(nMapId)?.AssetPath ?? "";
        }

        protected void InitActiveScn()
        {
            m_szActiveScn.Clear();
        }

        protected void InitReChangeInfo(int nTimes)
        {
            MaxReChangeTimes = nTimes;
            m_nReChangeLeft = nTimes;
        }

        protected void SaveRoomStartInfo()
        {
            // What a re-challenge needs to rebuild the room: its node, scene, depth and entrance.
            m_szRoomGameInfo.Clear();
            m_szRoomGameInfo.Add(CurFNode.Id);
            m_szRoomGameInfo.Add(CurURScn.Id);
            m_szRoomGameInfo.Add(m_nFADepth);
            m_szRoomGameInfo.Add(m_nEIndex);
        }

        protected void ClearCDInfo()
        {
            m_szMapCDTimes.Clear();
            m_szMapUseTimes.Clear();
            m_szScnCDTimes.Clear();
            m_szScnUseTimes.Clear();
        }

        protected void ClearCountInfo()
        {
            TotalHurt = 0;
            MaxHurt = 0;
            GetMBExp = 0;
            GetAccExp = 0;
            m_szFinishedEleInfo.Clear();
            m_szGKillMonsterInfo.Clear();
            m_szDeathMonsters.Clear();
        }

        /// <summary>
        /// A scene and its map are in use while the player is in them; leaving releases them, and
        /// GetFARule skips a scene still counted as used while cooldowns are checked.
        /// </summary>
        protected void IncreaseScnUseInfo()
        {
            if (CurURScn == null) return;
            m_szScnUseTimes[CurURScn.Id] = m_szScnUseTimes.GetValueOrDefault(CurURScn.Id) + 1;
            m_szMapUseTimes[CurURScn.MapId] = m_szMapUseTimes.GetValueOrDefault(CurURScn.MapId) + 1;
            m_szScnCDTimes[CurURScn.Id] = m_nFADepth;
            m_szMapCDTimes[CurURScn.MapId] = m_nFADepth;
        }

        protected void DescreaseScnUseInfo(DRCPNScene pScn)
        {
            if (pScn == null) return;
            if (m_szScnUseTimes.TryGetValue(pScn.Id, out int n) && n > 0) m_szScnUseTimes[pScn.Id] = n - 1;
            if (m_szMapUseTimes.TryGetValue(pScn.MapId, out int m) && m > 0) m_szMapUseTimes[pScn.MapId] = m - 1;
        }

        public bool IsScnUsed(int nScnId)
        {
            return m_bCheckCD && m_szScnUseTimes.GetValueOrDefault(nScnId) > 0;
        }

        protected void ClearActiveHRoomInfo()
        {
            m_pCurSelRoom = null;
            m_szHRPosInfo.Clear();
        }

        protected void FinishedCurHRoom()
        {
            m_pCurSelRoom = null;
        }

        protected void ClearChapterEliteRuntime(bool bKill)
        {
            for (int i = 0; i < m_szChapterEliteSpawnTimers.Count; i++) m_gamePlay.m_timer.Cancel(m_szChapterEliteSpawnTimers[i]);
            m_szChapterEliteSpawnTimers.Clear();
            m_szChapterEliteMonsters.Clear();
            m_bChapterEliteInProgress = false;
        }

        /// <summary>
        /// No elite rule is set for the levels in the tables, so a boss room never waits on elites;
        /// elites that were spawned still hold the exits until they are dead.
        /// </summary>
        protected bool TryStartChapterEliteBeforeBoss()
        {
            return IsChapterEliteBlockingRoomComplete();
        }

        public bool IsChapterEliteBlockingRoomComplete()
        {
            if (!m_bChapterEliteInProgress) return false;
            bool bAlive = m_szChapterEliteMonsters.Values.Any(list => list.Any(m => !m.m_bDead));
            if (!bAlive) m_bChapterEliteInProgress = false;
            return bAlive;
        }

        protected void ForceClearMonster()
        {
            m_gamePlay.m_npcManager.ClearAllMonster(false);
        }

        protected void ClearDeathMonsger()
        {
            m_szDeathMonsters.Clear();
        }

        /// <summary>
        /// A monster died: its position is where a room's boss drop lands, and its wave, element
        /// fight and wave event hear of it.
        /// </summary>
        public void OnMonsterDead(Monster pMonster)
        {
            m_pLastMDPos = pMonster.transform.position;
            m_pCRulePCtrl?.OnMonsterDead(pMonster);
            m_rpfightEleMgr?.OnMonsterDead(pMonster);
            m_evtEleMgr?.OnMonsterDead(pMonster);
        }

        public void OnMonsterNetSpawn(uint nNetId)
        {
            if (!m_szMonsterNetID.Contains(nNetId)) m_szMonsterNetID.Add(nNetId);
        }

        /// <summary>
        /// Ends the run once: the timers stop, the room entity publishes the reason, and the room is
        /// queued for removal, which reports the reason to the battle manager (BattleRemoveRoom).
        /// </summary>
        public void GameFinished(GFReason eReason, bool bForce)
        {
            if (m_bGFinished && !bForce) return;
            m_bGFinished = true;
            m_eFReaon = eReason;
            m_nGameReason = eReason;
            CurMissionState = MissionState.GameEnd;
            StopTimer(false);
            ClearChapterEliteRuntime(false);
            BattleRoom pRoom = m_gamePlay.m_room;
            pRoom.roomData.gfReason = eReason;
            pRoom.m_pRoomNetworkEntity.Networkm_gameFinishReason = eReason;
            pRoom.m_pRoomNetworkEntity.SetGamePlayStatus(GamePlayStatus.RpcOnGameFinished);
            BattleRoomManager.Instance.AddWaitRemoveRooms(pRoom.roomData.roomId, 0, eReason);
        }

        /// <summary>The last result report to the battle manager; a room's removal waits for it.</summary>
        public Task ResultReport { get; private set; } = Task.CompletedTask;

        /// <summary>
        /// Reports the run's result to the battle manager: what the room recorded (rooms reached,
        /// bosses cleared, the area's end, the time played) with is_win and the players, then each
        /// player's settlement. Once the manager accepts both, the room's result counts as synced
        /// and its removal refunds nothing.
        /// </summary>
        public void ReprotGameRoomInfo(bool bWin)
        {
            BattleRoom pRoom = m_gamePlay.m_room;
            BattleRoomData pData = pRoom.roomData;
            pData.isWin = bWin ? 1 : 0;
            pData.curDepth = GetDepth();
            pData.maxDepth = GetMaxDepth();
            pData.endTs = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            var req = new SSSyncRoomResultInfoReq
            {
                RoomName = pData.roomName ?? "",
                RoomId = pData.roomId ?? "",
                LevelId = pData.levelId,
                LevelLv = pData.levelLv,
                LevelMode = pData.gameMode,
                FinishNum = pData.curDepth,
                BossClearCount = pData.finishBossRoomNum,
                Status = (int)pRoom.m_status,
                IsWin = pData.isWin,
                MaxRoomNum = pData.maxDepth,
                AreaTargetEnd = pData.areaTargetEnd,
                TeamMode = pData.teamMode,
                PlayingTime = (int)(pData.endTs - pData.beginTs),
            };
            var gameOver = new SSSyncRoomGameOverInfoReq { RoomId = req.RoomId };
            foreach (var player in pData.players.Values)
            {
                req.Players.Add(RoomPlayerMapper.ToGrpcRoomPlayer(player));
                GameOverPlayerInfo pInfo = m_gamePlay.GetGameOverPlayerInfo(player.uid);
                Partner pPartner = m_gamePlay.GetPartner(player.uid);
                if (pInfo == null || pPartner == null) continue;
                RefreshGameOverPlayerInfo(pPartner, pInfo);
                gameOver.Players.Add(pInfo.Clone());
            }
            ResultReport = SyncRoomResult(pData, req, gameOver);
        }

        private static async Task SyncRoomResult(BattleRoomData pData, SSSyncRoomResultInfoReq req, SSSyncRoomGameOverInfoReq gameOver)
        {
            bool bResult = await Battle.RpcService.BattleMgrClient.Instance.SyncRoomResultInfoAsync(req);
            bool bGameOver = await Battle.RpcService.BattleMgrClient.Instance.SyncRoomGameOverInfoAsync(gameOver);
            if (bResult && bGameOver) pData.roomResultSynced = true;
        }

        /// <summary>
        /// The player's settlement from what the run recorded on the player: damage, the weapons in
        /// hand and brought in, the words and schools, the items picked (a money item as its worth,
        /// as a save without a snapshot rebuilds them), the weapons waiting for the library. The
        /// energy charged is counted as it is charged.
        /// </summary>
        public void RefreshGameOverPlayerInfo(Partner pPartner, GameOverPlayerInfo pInfo)
        {
            RoomPlayerData pPlayer = pPartner.m_playerData;
            pInfo.MaxDamage = pPlayer.maxDamage;
            pInfo.TotalDamage = pPlayer.totalDamage;
            pInfo.WeaponInfo.Clear();
            pInfo.WeaponInfo.Add(pPlayer.HandsWeapons);
            pInfo.BringWeaponInfo.Clear();
            pInfo.BringWeaponInfo.Add(pPlayer.weaponInfo);
            pInfo.PickLexiconsList.Clear();
            foreach (var word in pPartner.m_rougeMgr.GetAllEffectiveList())
                pInfo.PickLexiconsList[word.m_nWordEntryId] = pInfo.PickLexiconsList.GetValueOrDefault(word.m_nWordEntryId) + 1;
            pInfo.LiuPaiList.Clear();
            pInfo.LiuPaiList.Add(pPartner.m_rougeMgr.GetLiuPaiGetInfo());
            pInfo.MoneyList.Clear();
            pInfo.BattleItems.Clear();
            foreach (var item in pPlayer.battleItems)
            {
                var itemCfg = DRCPNItem.GetCfgData(item.Key);
                if (itemCfg == null) continue;
                if (itemCfg.m_nType == 1)
                {
                    if (itemCfg.m_szAbility != null && itemCfg.m_szAbility.Length > 0) pInfo.MoneyList[item.Key] = itemCfg.m_szAbility[0] * item.Value;
                }
                else if (itemCfg.m_nType != 8 && itemCfg.m_nType != 5 && itemCfg.m_nType != 6)
                    pInfo.BattleItems[item.Key] = item.Value;
            }
            RefreshPendingWeaponLibrary(pPartner, pInfo, "ReprotGameRoomInfo");
        }

        /// <summary>
        /// What a client's "leave" service asks for: the run ends as the NPC service says.
        /// </summary>
        public void SimulateGameEndMsg(GFReason eReason)
        {
            ReprotGameRoomInfo(eReason == GFReason.FIX_SUCCESS);
            GameFinished(eReason, false);
        }

        public void PartnerGiveUp(PartnerNetworkEntity pEntity)
        {
            pEntity.TargetGiveUp(GFReason.DUTY_FAILED);
            ReprotGameRoomInfo(false);
            GameFinished(GFReason.DUTY_FAILED, false);
        }

        public void OnSimulateLeaveGame()
        {
            OnLeaveGame(GFReason.ROOM_QUIT);
        }

        /// <summary>
        /// The energy a new run pre-pays: the room cost for every boss still to beat (at least
        /// none); taken once per run.
        /// </summary>
        public bool TryGetRewardEnergyPreCost(int nBossNum, bool bForce, string sFrom, out int nCost)
        {
            nCost = 0;
            if (!bForce && (m_bRewardEnergyPreCostDone || m_rewardEnergyPreCostState != RewardEnergyPreCostState.NotStarted)) return false;
            if (CurFixSPCfg == null) return false;
            nCost = Mathf.Max(0, nBossNum) * CurFixSPCfg.RoomCost;
            m_rewardEnergyPreCost = nCost;
            m_bRewardEnergyPreCostDone = true;
            Fun.YJLog($"Reward energy pre cost {nCost} from {sFrom}");
            return nCost > 0;
        }

        /// <summary>
        /// A reward run whose energy was not taken yet (no player came through the new-run charge)
        /// has it taken now, before a save or a result reads the reward multiplier.
        /// </summary>
        public void EnsureRewardEnergyPreCostReadyForOutput(string sFrom)
        {
            if (m_bRewardEnergyPreCostDone || !m_gamePlay.IsRewardMode() || CurFixSPCfg == null) return;
            if (!TryGetRewardEnergyPreCost(CurFixSPCfg.m_szBossNum, false, sFrom, out int nCost)) return;
            foreach (long uid in m_gamePlay.m_room.roomData.players.Keys)
                Battle.RpcService.BattleMgrClient.Instance.SSSyncBattleSettleCostEnergy(m_gamePlay, uid, nCost);
        }

        public void MarkRewardEnergyPreCostNotRequired()
        {
            m_bRewardEnergyPreCostDone = true;
            m_rewardEnergyPreCost = 0;
        }

        public void RefreshPendingWeaponLibrary(Partner pPartner, GameOverPlayerInfo pInfo, string sFrom)
        {
            if (pPartner == null || pInfo == null) return;
            WeaponLibraryMgr.RefreshPending(pPartner, pInfo, sFrom);
        }
    }
}
