/*
 * A GameBase mode that builds its own level on Initialize. It first instantiates the map prefab
 * named by the current scene's MapInfo config under the gameplay root. It then instantiates the
 * scene's config prefab under that map, or reuses the map itself when the config path is empty,
 * and reads FAURuleCfg from it. InitSceneInstance must run before InitSceneCfgInstance, because
 * the second needs m_pFAURoot. When a config object exists, Update runs one manual physics step
 * once more than a second of game time has passed. OnLeaveGame destroys the map and clears every
 * reference to it.
 */
using System;
using UnityEngine;
using YooAsset;
using ZString = Cysharp.Text.ZString;
using GHGameKit;

namespace JalveDex
{
	public class GMMode : GameBase
	{
		/// <summary>
		/// Set by Initialize only when a config object was found. It is cleared after the single
		/// physics step in Update, or by ClearOldData.
		/// </summary>
		bool IsBuildCteateOK = false;
		public GMMode(GamePlay gamePlay) : base(gamePlay) { }

		public override GameMode GameMode
		{
			get	{ return GameMode.GMMode; }
		}

		public override void Initialize()
		{
			IsBuildCteateOK = false;
			base.Initialize();
			InitSceneInstance();
			InitSceneCfgInstance();
			// The build is made: physics steps once a second later, so the new colliders settle.
			m_fStartTime = m_gamePlay.m_time;
			IsBuildCteateOK = m_pCfgObj != null;
		}

        public GameObject m_pFAURoot { get; protected set;} = null;

		/// <summary>
		/// A missing Scene or MapInfo config logs an error and returns before the old root is
		/// destroyed, so the previous map stays in place. A successful load replaces it and strips
		/// "(Clone)" from the instance name.
		/// </summary>
		protected void InitSceneInstance()
		{
			DRCPNScene scene = DRCPNScene.GetConfig(CurScnId);
			if(scene == null)
			{
				GHLog.Error($"GMMode InitSceneInstance failed, missing Scene config. sceneId={CurScnId}");
				return;
			}
			DRCPNMapInfo regionCfg = DRCPNMapInfo.GetConfig(scene.m_nMapID);
			if(regionCfg == null)
			{
				GHLog.Error($"GMMode InitSceneInstance failed, missing MapInfo config. sceneId={scene.Id}, mapId={scene.m_nMapID}");
				return;
			}
			if(m_pFAURoot != null)
			{
				GameObject.Destroy(m_pFAURoot);
				m_pFAURoot = null;
			}
			// An AssetPath of "M1.prefab" loads "Assets/Scenes/GamePlay/M1.prefab".
			var sceneHandle = YooAssetCounter.LoadAssetSync<GameObject>("Assets/Scenes/GamePlay/" + regionCfg.AssetPath);
			var instObj = sceneHandle.InstantiateSync(m_gamePlay.m_root, false);
			if(instObj != null) 
			{ 
				instObj.name = instObj.name.Replace("(Clone)", "");
				m_pFAURoot = instObj;
				// Bakes the walkable ground the map's tagged objects declare.
				instObj.GetComponentInChildren<LocalNavMeshBuilder>()?.OnSetBakeStart(null, true);
			}
		}

		public FAURuleCfg RuleCfg { get; private set; } = null;
		private GameObject m_pCfgObj = null;

		/// <summary>
		/// Both results are cleared first, so any early return before an object is found leaves
		/// them null. A config object without FAURuleCfg still leaves m_pCfgObj set, which
		/// Initialize treats as built.
		/// </summary>
		protected void InitSceneCfgInstance()
		{
			RuleCfg = null;
			m_pCfgObj = null;

			DRCPNScene scene = DRCPNScene.GetConfig(CurScnId);
			if(scene == null)
			{
				GHLog.Error($"GMMode InitSceneCfgInstance failed, missing Scene config. sceneId={CurScnId}");
				return;
			}
			if(m_pFAURoot == null)
			{
				GHLog.Error($"GMMode InitSceneCfgInstance failed, missing scene root. sceneId={scene.Id}");
				return;
			}
			var cfgPath = scene.GetScnCfgPath();
			if (!string.IsNullOrEmpty(cfgPath))
			{
				var cfgHandle = YooAssetCounter.LoadAssetSync<GameObject>(cfgPath);
				m_pCfgObj = cfgHandle.InstantiateSync(m_pFAURoot.transform, false);
				if(m_pCfgObj != null)
				{
					// Resets the local transform, so the config sits at the map root's origin
					// whatever transform the prefab was saved with.
					m_pCfgObj.transform.SetLocalPositionAndRotation(Vector3.zero, Quaternion.identity);
					m_pCfgObj.transform.localScale = Vector3.one;
					m_pCfgObj.name = m_pCfgObj.name.Replace("(Clone)", "");
				}
			}
			else
			{
				// With no config path, the map root itself must carry the FAURuleCfg component.
				m_pCfgObj = m_pFAURoot;
			}

			if(m_pCfgObj == null)
			{
				GHLog.Error($"GMMode InitSceneCfgInstance failed, missing cfg object. sceneId={scene.Id}, cfgPath={cfgPath}");
				return;
			}
			RuleCfg = m_pCfgObj.GetComponent<FAURuleCfg>();
			if(RuleCfg == null)
			{
				GHLog.Error($"GMMode InitSceneCfgInstance failed, missing FAURuleCfg. sceneId={scene.Id}, cfgPath={cfgPath}");
				return;
			}
			// FAUPosCfg is optional. The area split from the scene is applied before InitElePos
			// runs.
			var posCfg = RuleCfg.GetComponent<FAUPosCfg>();
			posCfg?.InitAreaSlipByScene(scene);

			RuleCfg.InitElePos();
		}

		public void ClearOldData()
		{
			IsBuildCteateOK = false;
			SaveLogMgr.IsSaveLogState = false;
		}

		public override void GameStart()
		{
			base.GameStart();
			OpenFightUIs();

			foreach(var pair in m_gamePlay.m_players)
			{
				// Each player's rouge skill manager is initialised with 1 when the match starts.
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

		/// <summary>
		/// Unlike GMModeTest, no player count is checked. Ready is sent as soon as this client's
		/// partner is created, unless the state is already run.
		/// </summary>
		public override void TrySendReadyMsg()
		{
			if(m_eState == GameState.run)
			{
				return;
			}

			LockStepReady();
		}

		float m_fStartTime = 0;
		/// <summary>
		/// If m_fStartTime is 10, the step fires on the first Update where m_time exceeds 11. The
		/// flag is then cleared, so it happens once per Initialize.
		/// </summary>
		public override void Update(float eSeconds, float reSeconds)
		{
			base.Update(eSeconds, reSeconds);
			if(IsBuildCteateOK)
			{
				if(m_gamePlay.m_time - m_fStartTime > 1)
				{
					Physics.Simulate(0.06f);
					IsBuildCteateOK = false;
				}
			}
		}

        /// <summary>
        /// Monsters are cleared before the map that holds them is destroyed, and base cleanup runs
        /// last.
        /// </summary>
        public override void OnLeaveGame()
        {
			ClearMonster();
			if(m_pFAURoot != null)
			{
				GameObject.Destroy(m_pFAURoot);
				m_pFAURoot = null;
			}
			m_pCfgObj = null;
			RuleCfg = null;
            base.OnLeaveGame();
        }
	}
}
