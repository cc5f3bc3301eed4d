using System;
using System.Collections.Generic;
using System.Linq;
using GHGameKit;
using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// The frame of a game mode run by a room's GamePlay: its state, its pause flags and the hooks
    /// the modes (FAUnitMode, GMMode, GMModeTest) override.
    /// </summary>
    public abstract class GameBase
    {
        public GamePlay m_gamePlay;
        public GameState m_eState = GameState.none;
        /// <summary>Revives used in this run.</summary>
        public int AliveTimes;
        public DateTime m_dStartTime;
        /// <summary>Players whose partner is created and reported in.</summary>
        public int m_nUserPartnerOKNum;
        public GMModeDataMgr gmModeDataMgr = new GMModeDataMgr();

        /// <summary>Why the run is paused, one bit a reason (1 &lt;&lt; 1: a player disconnected).</summary>
        protected int m_nPauseFlags;
        public bool IsPause => m_nPauseFlags != 0;

        protected GameBase(GamePlay gamePlay)
        {
            m_gamePlay = gamePlay;
        }

        public abstract GameMode GameMode { get; }
        public virtual int CurChapter => 1;
        public virtual int CurScnId => m_gamePlay.m_room.roomData?.levelId ?? 0;
        public virtual int GameLvl => m_gamePlay.m_room.roomData?.levelLv ?? 0;
        public virtual ForceType DefenceForce => ForceType.Force1;

        #region Lifecycle

        public virtual void Initialize()
        {
            m_eState = GameState.none;
            m_nUserPartnerOKNum = 0;
            m_nPauseFlags = 0;
            AliveTimes = 0;
        }

        public virtual void GameStart()
        {
            m_eState = GameState.run;
            m_dStartTime = GetGameModeDate();
        }

        public virtual void Update(float eSeconds, float reSeconds)
        {
        }

        public virtual void OnLeaveGame()
        {
            m_eState = GameState.over;
        }

        public virtual void TrySendReadyMsg()
        {
            LockStepReady();
        }

        public virtual void OnCreatePartnerOK()
        {
            m_nUserPartnerOKNum++;
        }

        public virtual void LoadingClosed()
        {
        }

        /// <summary>
        /// Pauses the run for one reason: the room's timers stop and the mode is no longer ticked
        /// until every reason is resumed.
        /// </summary>
        public virtual void OnPause(int nFlag)
        {
            bool wasPaused = IsPause;
            m_nPauseFlags |= nFlag;
            if (!wasPaused && IsPause)
            {
                m_gamePlay.m_timer?.Pause();
                SetMonsterPause(true);
                if (m_gamePlay.m_room.m_pRoomNetworkEntity != null) m_gamePlay.m_room.m_pRoomNetworkEntity.isPause = true;
            }
        }

        public virtual void OnResume()
        {
            if (!IsPause) return;
            m_nPauseFlags = 0;
            m_gamePlay.m_timer?.Resume();
            SetMonsterPause(false);
            if (m_gamePlay.m_room.m_pRoomNetworkEntity != null) m_gamePlay.m_room.m_pRoomNetworkEntity.isPause = false;
        }

        private void SetMonsterPause(bool pause)
        {
            foreach (TargetableObj obj in TargetableObj.GetAll(m_gamePlay))
            {
                if (obj is Partner) continue;
                obj.SetAIPause(pause);
                obj.SetSkillPause(pause);
            }
        }

        /// <summary>
        /// Every partner is in: the mode is ready, and the clients start it by reporting GameStart.
        /// </summary>
        protected void LockStepReady()
        {
            if (m_eState == GameState.run) return;
            m_eState = GameState.ready;
            Debug.Log($"[GameBase] {GameMode} ready, room={m_gamePlay.m_room.roomData?.roomId}, partners={m_nUserPartnerOKNum}");
        }

        #endregion

        #region Progress

        public virtual bool RewardBoxCanOpen() => true;
        public virtual void GameAC_Start(int nGameAC_ID) { }
        public virtual void GameAC_End(int nGameAC_ID) { }
        public virtual void CTGEnd(int nCTGId) { }
        public virtual void OnMonsterLoaded(Monster pMonster) { }
        public virtual void OPenCTReward(Partner owner, int nItemType, int nCTType) { }

        #endregion

        #region Positions and monsters

        /// <summary>Where a player's partner enters: the room's root (the origin of its band) unless a mode says otherwise.</summary>
        public virtual Vector3 GetPlayerPartnerPos(int nPos, int nPlayerCid) => m_gamePlay.m_root != null ? m_gamePlay.m_root.position : Vector3.zero;
        public virtual float GetPlayerPartnerRot(int nPos, int nPlayerCid) => 0;

        public virtual int[] BuildSkillCallMonsterStageWaveAttr(TargetableObjectData ownerData, int monsterId, int skillId, int actionId) => null;

        public virtual void GetMonsterBloodBarGridRate(int waveIndex, out float hpRate, out float armorRate)
        {
            hpRate = 1;
            armorRate = 1;
        }

        public virtual void GetSkillCallMonsterBloodBarGridRate(TargetableObjectData ownerData, int monsterId, int skillId, int actionId, out float hpRate, out float armorRate)
        {
            hpRate = 1;
            armorRate = 1;
        }

        /// <summary>The room's level is the monsters' level unless a mode says otherwise.</summary>
        public virtual int GetMonsterLvl(int nMonsterID) => Math.Max(1, GameLvl);

        /// <summary>Extra monster attributes the room's level adds (none by default).</summary>
        public virtual int[] GameModeMonsterAttr() => Array.Empty<int>();

        public void ClearMonster()
        {
            m_gamePlay.m_npcManager?.StopNpcCreate();
            foreach (TargetableObj obj in TargetableObj.GetAll(m_gamePlay).ToList())
            {
                if (obj is Monster && obj != null)
                {
                    obj.OnDestroyEntity();
                }
            }
        }

        #endregion

        #region Gates

        public virtual bool BFunIngoreUnlockLogic(int nFunId) => false;
        public bool IsGMMode() => GameMode == GameMode.GMMode || GameMode == GameMode.GMModeTest;

        #endregion

        /// <summary>Fight windows are the clients' own; the server opens none.</summary>
        public void OpenFightUIs()
        {
        }

        public DateTime GetGameModeDate() => DateTime.Now;
    }
}
