using UnityEngine;
using YooAsset;
using ZString = Cysharp.Text.ZString;
using GHGameKit;

namespace JalveDex
{
	/// <summary>
	/// Test battle mode. It loads no scene of its own and waits for every player's partner before
	/// signalling ready.
	/// </summary>
	public class GMModeTest : GameBase
	{
		bool IsBuildCteateOK = false;
		public GMModeTest(GamePlay gamePlay) : base(gamePlay) { }

		public override GameMode GameMode
		{
			get	{ return GameMode.GMModeTest; }
		}

		public string GetGameTime()
		{
			return Fun.NormTimeStr((float)(GetGameModeDate() - m_dStartTime).TotalSeconds);
		}

		public int GetUseTime()
		{
			// Zero means the clock has not started, so no time is reported.
			if(m_fStartTime == 0)
			{
				return 0;
			}

			return (int)(Time.time - m_fStartTime);
		}

		public override void Initialize()
		{
			IsBuildCteateOK = false;
			base.Initialize();
			m_fStartTime = 0;
		}

		public void ClearOldData()
		{
			IsBuildCteateOK = false;
			SaveLogMgr.IsSaveLogState = false;
		}

		public override void GameStart()
		{
			base.GameStart();
			m_fStartTime = Time.time;
			OpenFightUIs();

			foreach(var pair in m_gamePlay.m_players)
			{
				pair.Value.m_rougeSkillMgr.InitRougeSkill(1);

				var rougedic = pair.Value.m_rougeSkillMgr.GetRougeSchemeData();
			}
		}

		bool m_bFist = false;
		public override void OnCreatePartnerOK()
		{
			base.OnCreatePartnerOK();
			m_bFist = true;
			TrySendReadyMsg();
		}

		public override void TrySendReadyMsg()
		{
			if(m_eState == GameState.run)
			{
				return;
			}
			// Waits until the count of ready partners equals the player count. In GMMode, by
			// contrast, the first call is enough.
			if(m_nUserPartnerOKNum != LockData.inst.GetGamePlayerNum()) { return; }

			LockStepReady();
		}

		float m_fStartTime = 0;
		public override void Update(float eSeconds, float reSeconds)
		{
			base.Update(eSeconds, reSeconds);
			if(IsBuildCteateOK)
			{
				// This uses Time.time where GMMode uses the game-play clock, so pausing or time
				// scale can make the two differ.
				if(Time.time - m_fStartTime > 1)
				{
					Physics.Simulate(0.06f);
					IsBuildCteateOK = false;
				}
			}
		}

        public override void OnLeaveGame()
        {
			ClearMonster();
            base.OnLeaveGame();
        }
	}
}
