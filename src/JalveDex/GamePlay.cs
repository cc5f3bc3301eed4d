using System.Collections.Generic;
using System.Linq;
using Battle;
using Battle.Grpc;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace JalveDex
{
    /// <summary>
    /// The game of one battle room: its mode (m_game, chosen by the room's level), its players and
    /// their managers, its units and timers, keyed by the room's scene.
    /// </summary>
    public partial class GamePlay
    {
        private static readonly Dictionary<Scene, GamePlay> s_owners = new Dictionary<Scene, GamePlay>();

        public BattleRoom m_room;
        public GameBase m_game;
        public SaveDataManager m_szSaveDataMgr;
        public EntityManager m_entityManager;
        public TimerTaskUtil m_timer;
        public NpcManager m_npcManager;
        public DropItemHelper m_dropItemHelper;
        /// <summary>The room's root, on the room's Y band: maps and scene objects of the mode hang under it.</summary>
        public Transform m_root;
        public float m_time;
        /// <summary>The room's units (TargetableObj.InitTargetable adds them).</summary>
        public HashSet<TargetableObj> m_szTargetableObjs = new HashSet<TargetableObj>();

        /// <summary>The players' objects, keyed by uid.</summary>
        public Dictionary<long, Partner> m_players = new Dictionary<long, Partner>();
        public Dictionary<long, RougeSkill.StoreMgr> m_szStoreMgr = new Dictionary<long, RougeSkill.StoreMgr>();
        public Dictionary<long, MChestMgr> m_szMChestMgr = new Dictionary<long, MChestMgr>();
        public Dictionary<long, MoneyMgr> m_szMoneyMgr = new Dictionary<long, MoneyMgr>();
        public Dictionary<long, CollectionMgr> m_szCollectionMgr = new Dictionary<long, CollectionMgr>();
        public Dictionary<long, GameOverPlayerInfo> m_szGameOverPlayerInfos = new Dictionary<long, GameOverPlayerInfo>();

        public Scene scene => m_room.scene;

        public GamePlay(BattleRoom room)
        {
            m_room = room;
            s_owners[room.scene] = this;
            var root = new GameObject("GameRoot");
            root.transform.SetParent(room.transform, false);
            root.transform.localPosition = Vector3.up * room.m_deltaY;
            m_root = root.transform;
            m_timer = room.GetComponent<TimerTaskUtil>() ?? room.gameObject.AddComponent<TimerTaskUtil>();
            m_entityManager = new EntityManager(this);
            m_npcManager = new NpcManager(this);
            m_dropItemHelper = new DropItemHelper(this);
            m_szSaveDataMgr = new SaveDataManager(this, room.roomData.battleStoreData);
            m_game = CreateGame(GetGameMode(room.roomData));
            if (m_game != null)
            {
                room.m_pRoomNetworkEntity.m_nGameMode = m_game.GameMode;
                m_game.Initialize();
            }
        }

        /// <summary>
        /// The mode the room's level asks for: a level with a Scene row runs that row's mode; a
        /// level that is a fixed time space (DRCPNFixTimeSpace) runs the dungeon (FAUnitMode).
        /// </summary>
        public static GameMode GetGameMode(BattleRoomData roomData)
        {
            if (roomData == null) return GameMode.None;
            if (DRCPNScene.m_szDict.TryGetValue(roomData.levelId, out DRCPNScene scene) && scene != null)
            {
                return (GameMode)scene.m_nGameMode;
            }
            return DRCPNFixTimeSpace.m_szDict.ContainsKey(roomData.levelId) ? GameMode.FAUnitMode : GameMode.None;
        }

        private GameBase CreateGame(GameMode mode)
        {
            switch (mode)
            {
                case GameMode.FAUnitMode:
                    var unitMode = new FAUnitMode(this);
                    if (DRCPNFixTimeSpace.m_szDict.TryGetValue(m_room.roomData.levelId, out DRCPNFixTimeSpace fixSpace))
                    {
                        unitMode.InitFixTimeSpace(fixSpace, Application.version);
                    }
                    return unitMode;
                case GameMode.OrchardWarMode: return new OrchardWarMode(this);
                case GameMode.GMMode: return new GMMode(this);
                case GameMode.GMModeTest: return new GMModeTest(this);
                default:
                    Debug.LogError($"[GamePlay] room {m_room.roomData?.roomId}: level {m_room.roomData?.levelId} names no game mode");
                    return null;
            }
        }

        /// <summary>
        /// The player's partner is in (the client reported it created): the room keeps it and the
        /// player's settlement (a continued run's save replaces it), and the mode counts it in and
        /// sends ready once every partner is.
        /// </summary>
        public void AddPlayer(RoomPlayerData playerData, Partner partner)
        {
            if (m_players.ContainsKey(playerData.uid))
            {
                return;
            }
            m_players[playerData.uid] = partner;
            m_szGameOverPlayerInfos[playerData.uid] = new GameOverPlayerInfo { Uid = playerData.uid, PartnerId = playerData.partnerID };
            m_game?.OnCreatePartnerOK();
        }

        /// <summary>The run pays rewards (the battle manager has none left open for it).</summary>
        public bool IsRewardMode()
        {
            return m_room.roomData != null && m_room.roomData.haveNotReward == 0;
        }

        /// <summary>The shop of the player with this uid.</summary>
        public RougeSkill.StoreMgr GetStoreMgr(long uid)
        {
            return m_szStoreMgr.TryGetValue(uid, out RougeSkill.StoreMgr store) ? store : null;
        }

        public GameOverPlayerInfo GetGameOverPlayerInfo(long uid)
        {
            return m_szGameOverPlayerInfos.TryGetValue(uid, out GameOverPlayerInfo info) ? info : null;
        }

        public static GamePlay GetOwner(Scene scene)
        {
            return s_owners.TryGetValue(scene, out GamePlay owner) ? owner : null;
        }

        public static GamePlay GetOwner(GameObject go)
        {
            return go != null ? GetOwner(go.scene) : null;
        }

        public Partner GetPartner()
        {
            return m_players.Values.FirstOrDefault();
        }

        public Partner GetPartner(long uid)
        {
            return m_players.TryGetValue(uid, out Partner partner) ? partner : null;
        }

        public List<Partner> GetPartners()
        {
            return m_players.Values.Where(partner => partner != null).ToList();
        }

        /// <summary>Ticks the mode, unless it is paused (a player away).</summary>
        public void OnUpdate(float deltaTime)
        {
            if (m_game != null && m_game.IsPause) return;
            m_time += deltaTime;
            m_game?.Update(deltaTime, Time.unscaledDeltaTime);
        }

        public void OnGameStart()
        {
            m_game?.GameStart();
        }

        /// <summary>The room is going away: its timers and its units (but the players') go with it.</summary>
        public void OnGameOver()
        {
            if (m_game != null) m_game.m_eState = GameState.over;
            m_npcManager?.StopNpcCreate();
            m_timer?.CancelAll();
            foreach (TargetableObj obj in m_szTargetableObjs.ToList())
            {
                if (obj != null && !(obj is Partner)) obj.OnDestroyEntity();
            }
            m_szTargetableObjs.Clear();
            s_owners.Remove(scene);
        }
    }
}
