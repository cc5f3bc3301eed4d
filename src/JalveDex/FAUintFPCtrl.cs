/*
 * Per-room controller that binds a scene rule and wave set to the game mode and answers area,
 * monster and task queries from its collaborators. SetCurRule is the entry point. It adds the
 * action, area-build and event managers as components, starts or ends the area build depending on
 * save state, sets up transfers, then runs the wave setup. Area-end callbacks record ended ids,
 * add transfers and activate further waves. While IsChapterEliteBlockingRoomComplete() is true,
 * transfers are queued in m_szBlockedTransferGAIds and added later by FlushBlockedTransfers.
 */
using System;
using System.Collections.Generic;
using GameLogic;
using UnityEngine;
using YooAsset;
using TrueSync;
using GHGameKit;

namespace JalveDex
{
    public partial class FAUintFPCtrl:MonoBehaviour, GamePCtrl
    {
        private DRCPNScene      m_pCurRule=null;
        private bool            m_bDSplitArea = true;
        /// <summary>
        /// Dynamic layout; when set it takes precedence over m_szInArea.
        /// </summary>
        private FAUPosCfg       m_pPosCfg = null;
        /// <summary>
        /// Static layout: the first FAInfo of the scene's BFACfg.
        /// </summary>
        private BFACfg.FAInfo   m_szInArea = null;
        public AreaBuildMgr     m_pAreaBuildMgr;
        public GameAcCfgMgr     m_pGameAcMgr;
        public GameAcEventMgr   m_pGameAcEventMgr;
        CfgCollect              m_pCfgCollect;
        private FAUnitMode      m_pFAUGame;
        public BuildTransfer    m_pBuildTransfer;
        private List<BuildTransferConfig.TransferConfig> m_szBTransCfgData = null;
        /// <summary>
        /// Game area ids whose transfer was held back while blocked, each stored once.
        /// </summary>
        private List<int> m_szBlockedTransferGAIds = new List<int>();
        private DRCPNFAMWInfo   m_pMWaves;

        /// <summary>
        /// Number of waves in use: min(configured areas, waves).
        /// </summary>
        int         m_nCanAWaves=0;
        /// <summary>
        /// Task name set by a replace event; when empty, AreaTaskName returns the original name.
        /// </summary>
        string      m_sCurReplaceName = "";
        /// <summary>
        /// 1-based ids of areas whose trigger has been registered.
        /// </summary>
        private List<int> m_szActiveArea = new List<int>();
        /// <summary>
        /// 1-based ids of cleared areas, including areas beyond m_nCanAWaves and waves whose group
        /// is missing.
        /// </summary>
        private List<int> m_szClearArea = new List<int>();
        /// <summary>
        /// Timer ids of delayed area spawns.
        /// </summary>
        private List<long> m_szDealyCMTimer = new List<long>();
        /// <summary>
        /// Timer ids of delayed single-monster creations.
        /// </summary>
        private List<long> m_szDealyEqueueTimer = new List<long>();
        /// <summary>
        /// Dead count per 1-based area id, created at 0 when the wave spawns.
        /// </summary>
        private Dictionary<int, int>        m_szDMAmountInfo = new Dictionary<int, int> ();
        /// <summary>
        /// Game area ids that have ended; area CanActive checks read them.
        /// </summary>
        private List<int>               m_szEndGameIds = new List<int>();
        /// <summary>
        /// Expected monster count per 1-based area id.
        /// </summary>
        private Dictionary<int,int>        m_szMAmountInfo = new Dictionary<int, int>();
        /// <summary>
        /// Running weight per flat monster index.
        /// </summary>
        private List<int> m_szMExDropWeight = new List<int>();
        /// <summary>
        /// Extra drops per flat monster index, each holding three drop values and a show config id.
        /// </summary>
        private Dictionary<int, List<int[]>> m_szMIndexExDrop = new Dictionary<int, List<int[]>>();
        /// <summary>
        /// Live monsters per 1-based area id; emptied lists stay in place.
        /// </summary>
        private Dictionary<int, List<MonsterData>> m_szMonsterInfo = new Dictionary<int, List<MonsterData>>();
        /// <summary>
        /// Monster group per 0-based wave index; may hold null.
        /// </summary>
        private Dictionary<int, DRCPNFAMGInfo> m_szMGroupInfo = new Dictionary<int, DRCPNFAMGInfo>();
        /// <summary>
        /// First flat monster index per 0-based wave index.
        /// </summary>
        private Dictionary<int, int> m_szWaveMStartIndex = new Dictionary<int, int> ();
        /// <summary>
        /// Half size on each axis of the box used when regenerating static positions.
        /// </summary>
        private static float STATIC_M_POS_DIS = 10000;
        /// <summary>
        /// 1-based ids of tracked waves.
        /// </summary>
        private List<int> m_szWCMArea = new List<int>();
        /// <summary>
        /// 1-based ids of areas waiting on a spawn delay.
        /// </summary>
        private List<int> m_szDelayCreateStaticArea = new List<int>();
        /// <summary>
        /// 1-based id of the last area emptied; 0 before any.
        /// </summary>
        private int m_nLastCompletedWaveIndex = 0;

        /// <summary>当前区域内仍有未清除波次的任务 gameAreaId。</summary>
        public List<int> AliveFightTasks { get; private set; } = new List<int>();

        /// <summary>
        /// Paired with the unsubscribe in OnDestroy.
        /// </summary>
        private void Awake()
        {
            Application.quitting += AppQuit;
        }
		private void AppQuit()
		{
		}
        public void PauseProcess()
        {
            m_pAreaBuildMgr.OnStop(1);
        }
        public void ResumeProcess()
        {
            m_pAreaBuildMgr.OnStop(0);
        }
        /// <summary>
        /// Stops and destroys the manager components added by setup. The area manager is stopped
        /// and has its controller link cleared before it is destroyed.
        /// </summary>
        void OnDestroy()
        {
            if(m_pAreaBuildMgr)
            {
                m_pAreaBuildMgr.OnStop(1);
                m_pAreaBuildMgr.ClearGPCtrl();
                Destroy(m_pAreaBuildMgr);
                m_pAreaBuildMgr = null;
            }
            if(m_pGameAcMgr)
            {
                Destroy(m_pGameAcMgr);
                m_pGameAcMgr = null;
            }
            if(m_pGameAcEventMgr)
            {
                Fun.YJLog("Clear Game Action event");
                m_pGameAcEventMgr.ClearData();
                Destroy(m_pGameAcEventMgr);
                m_pGameAcEventMgr = null;
            }
            Application.quitting -= AppQuit;
        }

        /// <summary>
        /// Room setup. With no interaction ids in the rule, only an error is logged and nothing
        /// else, wave data included, is set up. In a PVE room resuming a save at this mode's depth,
        /// the area build is ended at once instead of started. AddGameAcConfig must run before
        /// InitMArea, because ActiveNArea registers triggers through m_pGameAcMgr.
        /// </summary>
        public void SetCurRule(DRCPNScene pRule, DRCPNFAMWInfo pMWaves, FAUnitMode pGame, Transform pRoot, bool bDSplitArea = true)
        {
            m_pCfgCollect = GetComponent<CfgCollect>();
            m_bDSplitArea = false;
            m_pCurRule = pRule;
            m_pMWaves = pMWaves;
            m_pFAUGame = pGame;
            if (m_pCurRule.m_szGATIDs == null || m_pCurRule.m_szGATIDs.Length == 0)
            {
                Fun.YJErr(string.Format("肉鸽房间{0} 交互配置为空，请检查相关配置", m_pCurRule.Id));
            }
            else
            {
                AddGameAcConfig();
                m_pAreaBuildMgr = gameObject.AddComponent<AreaBuildMgr>();
                m_pAreaBuildMgr.SetInit(m_pCurRule.m_szGATIDs, this, OnGameAreaTargetEnd);
                GamePlay pGamePlay = GetGamePlay();
                bool bSaveRoom = pGamePlay.m_room.roomData.teamMode == RoomMode.PVE
                    && pGamePlay.m_szSaveDataMgr.useSaveData 
                    && pGamePlay.m_szSaveDataMgr.saveData.saveState == GlobalEnum.SAVE_IN_COPY
                    && pGamePlay.m_szSaveDataMgr.saveData.stageData.saveFADepth == m_pFAUGame.GetDepth();
                if(bSaveRoom)
                {
                    m_pAreaBuildMgr.GmEnd(true, true);
                }
                else
                {
                    m_pAreaBuildMgr.StartArea();
                }
                AreaConfig pCIMono = gameObject.GetComponent<AreaConfig>();
                m_pAreaBuildMgr.AddAreaConfig(pCIMono);
                AreaEffConfig[] pEffCIMono = gameObject.GetComponents<AreaEffConfig>();
                if(pEffCIMono != null)
                {
                    for(int i=0;i<pEffCIMono.Length;i++)
                    {
                        pEffCIMono[i].SetInit(this);
                    }
                }
                AddTransfer(0);
                AddGameAcEvent();
                InitMArea();
                // CfgCollect is looked up on this object first, then on its parents.
                if (m_pCfgCollect == null) m_pCfgCollect = GetComponentInParent<CfgCollect>();
                if (m_pCfgCollect)
                {
                    m_pCfgCollect.InitStance(pRoot);
                    m_pCfgCollect.InitGateFunc(this, false);
                }
            }
        }
        /// <summary>
        /// Runs once; an existing manager is kept.
        /// </summary>
        private void AddGameAcConfig()
        {
            if (m_pGameAcMgr != null) return;
            GameAcConfig pCfgMono = gameObject.GetComponent<GameAcConfig>();
            m_pGameAcMgr = gameObject.GetOrAddComponent<GameAcCfgMgr>();
            m_pGameAcMgr.SetData(gameObject, pCfgMono, this);
            m_pGameAcMgr.AddOpenAc();
        }
        /// <summary>
        /// 初始化游戏交互事件
        /// </summary>
        private void AddGameAcEvent()
        {
            // Runs once; GetGamePlay needs m_pFAUGame, which SetCurRule assigns before this call.
            if (m_pGameAcEventMgr != null) return;
            GameAcEventConfig pCfgMono = gameObject.GetComponent<GameAcEventConfig>();
            m_pGameAcEventMgr = gameObject.GetOrAddComponent<GameAcEventMgr>();
            m_pGameAcEventMgr.SetData(GetGamePlay(), GetGACCfgMgr(), pCfgMono, m_pCurRule);
        }
         /// <summary>
         /// 当前游戏区域交互事件配置错误
         /// </summary>
        public string TargetCfgErrNote()
        {
            return string.Format("肉鸽房间 {0} 交互配置错误", m_pCurRule.Id);
        }
        public GamePlay GetGamePlay()
        {
            return m_pFAUGame.m_gamePlay;
        }
        public AreaBuildMgr GetAreaMgr()
        {
            return m_pAreaBuildMgr;
        }
        public GameAcCfgMgr GetGACCfgMgr()
        {
            return m_pGameAcMgr;
        }
        public GameAcEventMgr GetGACEvtMgr()
        {
            return m_pGameAcEventMgr;
        }
        public ForceType GetForceType()
        {
            return m_pFAUGame.DefenceForce;
        }
        public Transform GetTransform()
        {
            return transform;
        }
        /// <summary>
        /// These GamePCtrl members return fixed values here.
        /// </summary>
        public int GetEntityId() { return -1; }
        public TargetableObjectData GetTagObjData()
        {
            return null;
        }
        public int GetPrevSCCount() { return 0; }
        public int GetCurPrevIndex() { return -1; }
        public void PrevSCDutyFinished(int nSCIndex, bool bDone) { }
        public int GetPrevSCMAmount(int nSCIndex) { return 0; }
        public int GetSCKillAmount(int nSCIndex) { return 0; }

        /// <summary>
        /// Whole-room end: reports the result to the mode. Unless
        /// IsChapterEliteBlockingRoomComplete() is true, it then sets areaTargetEnd and adds the
        /// transfers held back so far.
        /// </summary>
        public void OnGameAreaTargetEnd(bool bWin= true)
        {
            m_pFAUGame.FCurFARule(m_pCurRule, bWin);
            if (!m_pFAUGame.IsChapterEliteBlockingRoomComplete())
            {
                m_pFAUGame.m_gamePlay.m_room.roomData.areaTargetEnd = 1;
                FlushBlockedTransfers();
            }
        }
        /// <summary>
        /// Single game area end. It drops the id from the alive tasks, adds its transfer now or
        /// queues it, and records it as ended. It then reruns ActiveNArea with triggers opened,
        /// because area CanActive checks read m_szEndGameIds.
        /// </summary>
        public void OnGameAreaTargetEnd(int nGameAreaId, bool bStopTimer = true)
        {
            AliveFightTasks.Remove(nGameAreaId);
            if (!m_pFAUGame.IsChapterEliteBlockingRoomComplete())
            {
                AddTransfer(nGameAreaId);
            }
            else if (!m_szBlockedTransferGAIds.Contains(nGameAreaId))
            {
                m_szBlockedTransferGAIds.Add(nGameAreaId);
            }
            m_szEndGameIds.Add(nGameAreaId);
            ActiveNArea(true);
            if(m_pCfgCollect != null) m_pCfgCollect.GameAreaEnd(nGameAreaId);
            m_pFAUGame.GameAC_End(nGameAreaId);
        }
        public void OnGameAreaTargetStart(int nGameAreaId, bool bStartTimer = true)
        {
            AliveFightTasks.Add(nGameAreaId);
            Fun.YJLog($"OnGameAreaTargetStart with timer state {bStartTimer}");
            m_pFAUGame.GameAC_Start(nGameAreaId);
        }
        public void OnTaskStart(int nTIndex)
        {
            m_pFAUGame.m_evtEleMgr.ActiveEvtByTask(nTIndex);
        }
        /// <summary>
        /// While blocked, queues the id once and returns. Otherwise it needs a BuildTransferConfig
        /// that accepts the id and has a non-null transfer list, and hands both to the
        /// BuildTransfer component, added on first use. Setup calls it with id 0.
        /// </summary>
        public void AddTransfer(int nGameAreaId)
        {
            if(m_pFAUGame != null && m_pFAUGame.IsChapterEliteBlockingRoomComplete())
            {
                if(!m_szBlockedTransferGAIds.Contains(nGameAreaId))
                {
                    m_szBlockedTransferGAIds.Add(nGameAreaId);
                }
                Fun.YJLog($"WordEffect_2005 block transfer. gameAreaId={nGameAreaId}");
                return;
            }
            BuildTransferConfig pBMono = gameObject.GetComponent<BuildTransferConfig>();
            if (pBMono == null)
                return;
            if (!pBMono.CheckGameAreaId(nGameAreaId, -1))
                return;
            m_szBTransCfgData = pBMono.m_szTransCfgs;
            if (m_szBTransCfgData == null)
                return;
            m_pBuildTransfer = gameObject.GetOrAddComponent<BuildTransfer>();
            m_pBuildTransfer.SetTransferConfig(m_szBTransCfgData, nGameAreaId, this);
        }
        /// <summary>
        /// Copies and clears the queue before re-adding, so an id that AddTransfer queues again
        /// lands in the fresh list, not in the one being walked.
        /// </summary>
        public void FlushBlockedTransfers()
        {
            if(m_pFAUGame != null && m_pFAUGame.IsChapterEliteBlockingRoomComplete())
            {
                return;
            }
            if(m_szBlockedTransferGAIds.Count == 0)
            {
                return;
            }
            List<int> pendingAreaIds = new List<int>(m_szBlockedTransferGAIds);
            m_szBlockedTransferGAIds.Clear();
            for(int i = 0; i < pendingAreaIds.Count; i++)
            {
                AddTransfer(pendingAreaIds[i]);
            }
        }
        /// <summary>
        /// True for tracked 1-based wave ids.
        /// </summary>
        public bool HaveInDB(int nInId)
        {
            return m_szWCMArea.Contains(nInId);
        }
        public bool InDBCleared(int nInId)
        {
            return m_szClearArea.Contains(nInId);
        }
        /// <summary>
        /// Dead count for an area id; 0 if the area has not spawned.
        /// </summary>
        public int GetInADMonster(int nAId)
        {
            int nAmount = 0;
            if (m_szDMAmountInfo.ContainsKey(nAId)) nAmount = m_szDMAmountInfo[nAId];
            Fun.YJLog($"Get area {nAId} dead monster {nAmount}");
            return nAmount;
        }
        public int GetInADMonster(List<int> szAreas)
        {
            int nAmount = 0;
            for (int i = 0; i < szAreas.Count; i++) nAmount += GetInADMonster(szAreas[i]);
            return nAmount;
        }
        /// <summary>
        /// Returns the stored live list itself when present, so a caller's changes affect tracking;
        /// otherwise a new empty list.
        /// </summary>
        public List<MonsterData> GetInAreaMonster(int nInId)
        {
            List<MonsterData> szMAreaInfo;
            m_szMonsterInfo.TryGetValue(nInId, out szMAreaInfo);
            if (szMAreaInfo == null) szMAreaInfo = new List<MonsterData>();
            return szMAreaInfo;
        }
        public List<MonsterData> GetAreaMonster(List<int> szAreas)
        {
            List<MonsterData> szMAreaInfo = new List<MonsterData>();
            for (int i = 0; i < szAreas.Count; i++) szMAreaInfo.AddRange(GetInAreaMonster(szAreas[i]));
            return szMAreaInfo;
        }
        public List<MonsterData> GetAllAreaMonster()
        {
            List<MonsterData> szMAreaInfo = new List<MonsterData>();
            foreach (var monsters in m_szMonsterInfo) szMAreaInfo.AddRange(monsters.Value);
            return szMAreaInfo;
        }
        /// <summary>
        /// Spawns a 0-based wave now, skipping trigger conditions and area delays; index 2 spawns
        /// area id 3. Returns false for an index outside 0..m_nCanAWaves-1, a wave already spawned
        /// or pending, or a static area without modules. The dynamic path calls DealyCreateMonster
        /// directly.
        /// </summary>
        public bool ForceCreateMonsterWave(int nWaveIndex)
        {
            if (nWaveIndex < 0 || nWaveIndex >= m_nCanAWaves)
            {
                GHLog.Error($"ForceCreateMonsterWave invalid index {nWaveIndex}, available waves {m_nCanAWaves}");
                return false;
            }
            int nWaveId = nWaveIndex + 1;
            if (m_szMonsterInfo.ContainsKey(nWaveId) || m_szDelayCreateStaticArea.Contains(nWaveId))
            {
                return false;
            }
            if (m_pPosCfg != null)
            {
                m_szActiveArea.Add(nWaveId);
                DealyCreateMonster(nWaveIndex);
                return true;
            }
            if (m_szInArea != null && m_szInArea.m_szIAList.Count > nWaveIndex)
            {
                BFACfg.InsideAInfo pInArea = m_szInArea.m_szIAList[nWaveIndex];
                if (pInArea == null || pInArea.m_szAModuleList == null || pInArea.m_szAModuleList.Count <= 0)
                {
                    GHLog.Error($"ForceCreateMonsterWave missing static area module for wave {nWaveId}");
                    return false;
                }
                pInArea.InitPSCfg();
                m_szActiveArea.Add(nWaveId);
                CreateStaticPosMonster(null, pInArea, true);
                return true;
            }
            GHLog.Error($"ForceCreateMonsterWave missing spawn area for wave {nWaveId}");
            return false;
        }
        public int MonsterWaveCount
        {
            get { return m_nCanAWaves; }
        }
        /// <summary>
        /// Reports the 1-based id of the last area emptied and its group, looked up at index id -
        /// 1; for example, id 3 reads group index 2.
        /// </summary>
        public bool TryGetLastCompletedMonsterWave(out int waveIndex, out DRCPNFAMGInfo monsterGroup, out string reason)
        {
            waveIndex = m_nLastCompletedWaveIndex;
            monsterGroup = null;
            reason = string.Empty;
            if(waveIndex <= 0)
            {
                reason = "no completed monster wave in current room";
                return false;
            }
            if(!m_szMGroupInfo.TryGetValue(waveIndex - 1, out monsterGroup) || monsterGroup == null)
            {
                reason = $"monster group missing for completed wave. wave={waveIndex}";
                return false;
            }
            return true;
        }
        public int GetInAreaSAmount(int nInId)
        {
            if (m_szMAmountInfo.ContainsKey(nInId)) return m_szMAmountInfo[nInId];
            return 0;
        }
        public int GetAreaSAount(List<int> szAreas)
        {
            int nAmount = 0;
            for (int i = 0; i < szAreas.Count; i++) nAmount += GetInAreaSAmount(szAreas[i]);
            Fun.YJLog($"Get monster amount {nAmount} for area {Fun.ListToString(szAreas)}");
            return nAmount;
        }
        /// <summary>
        /// True when any wave is tracked.
        /// </summary>
        public bool HaveFABD()
        {
            return m_szWCMArea.Count > 0;
        }
        /// <summary>
        /// Every tracked wave is cleared. Areas past m_nCanAWaves are put in m_szClearArea at init
        /// but are not tracked waves, so they don't stand in for one.
        /// </summary>
        public bool FABDClear()
        {
            return m_szWCMArea.TrueForAll(m_szClearArea.Contains);
        }
        public int FinishEvt(int nEvtType)
        {
            return m_pFAUGame.GetFEleAmount(nEvtType);
        }
        /// <summary>
        /// A replace event's name overrides the original until the next spawn resets
        /// m_sCurReplaceName to empty.
        /// </summary>
        public string AreaTaskName(string sOrginName)
        {
            Fun.YJLog("Replace name " + m_sCurReplaceName + " orginName " + sOrginName);
            if (string.IsNullOrEmpty(m_sCurReplaceName)) return sOrginName;
            else return m_sCurReplaceName;
        }
    }
}
