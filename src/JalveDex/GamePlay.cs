using System.Collections.Generic;
using System.Linq;
using Battle;
using Battle.Grpc;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace JalveDex
{
    /// <summary>
    /// The game of one battle room: its mode (m_game), its players and their managers, keyed by
    /// the room's scene. This part holds what the room itself calls.
    /// </summary>
    public partial class GamePlay
    {
        private static readonly Dictionary<Scene, GamePlay> s_owners = new Dictionary<Scene, GamePlay>();

        public BattleRoom m_room;
        public GameBase m_game;
        public SaveDataManager m_szSaveDataMgr;
        public EntityManager m_entityManager;
        public float m_time;

        /// <summary>The players' objects, keyed by uid.</summary>
        public Dictionary<long, Partner> m_players = new Dictionary<long, Partner>();
        public Dictionary<long, StoreManager> m_szStoreMgr = new Dictionary<long, StoreManager>();
        public Dictionary<long, MChestManager> m_szMChestMgr = new Dictionary<long, MChestManager>();
        public Dictionary<long, MoneyManager> m_szMoneyMgr = new Dictionary<long, MoneyManager>();
        public Dictionary<long, CollectionManager> m_szCollectionMgr = new Dictionary<long, CollectionManager>();
        public Dictionary<long, GameOverPlayerInfo> m_szGameOverPlayerInfos = new Dictionary<long, GameOverPlayerInfo>();

        public Scene scene => m_room.scene;

        public GamePlay(BattleRoom room)
        {
            m_room = room;
            s_owners[room.scene] = this;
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

        public void OnUpdate(float deltaTime)
        {
            m_time += deltaTime;
        }

        public void OnGameStart()
        {
            m_game?.GameStart();
        }

        public void OnGameOver()
        {
            s_owners.Remove(scene);
        }
    }
}
