using System.Collections.Generic;
using JalveDex;
using Mirror;
using UnityEngine;

namespace TrueSync
{
    /// <summary>
    /// Spawns the room's queued monsters: each frame it takes what NpcManager queued, waits out each
    /// monster's load delay, builds its object from the Monster prefab, spawns it for the clients and
    /// tells the game it is loaded. It keeps the monsters it made so a room change can clear them.
    /// </summary>
    public class NpcCreater : MonoBehaviour
    {
        bool m_bWork;
        readonly List<(float fAt, MonsterData pData)> m_szPending = new List<(float, MonsterData)>();
        readonly List<Monster> m_szMonsters = new List<Monster>();

        public IReadOnlyList<Monster> Monsters => m_szMonsters;

        public void StartCreate()
        {
            m_bWork = true;
        }

        public void StopCreate()
        {
            m_bWork = false;
            m_szPending.Clear();
        }

        void Update()
        {
            if (!m_bWork) return;
            GamePlay pGamePlay = GamePlay.GetOwner(gameObject);
            if (pGamePlay == null) return;
            var pQueue = pGamePlay.m_npcManager.m_WaitMonster;
            while (pQueue.Count > 0)
            {
                MonsterData pData = pQueue.Dequeue();
                m_szPending.Add((Time.time + pData.m_nLoadeDelay / 1000f, pData));
            }
            for (int i = 0; i < m_szPending.Count; i++)
            {
                if (m_szPending[i].fAt > Time.time) continue;
                MonsterData pData = m_szPending[i].pData;
                m_szPending.RemoveAt(i--);
                Create(pGamePlay, pData);
            }
            if (m_szPending.Count == 0 && pQueue.Count == 0) m_bWork = false;
        }

        Monster Create(GamePlay pGamePlay, MonsterData pData)
        {
            var pObj = EntityManager.Instantiate("Monster", $"Monster_{pData.m_nCfgID}", pGamePlay.scene);
            if (pGamePlay.m_root != null) pObj.transform.SetParent(pGamePlay.m_root, false);
            var pMonster = pObj.GetComponent<Monster>();
            pObj.GetComponent<MonsterNetworkEntity>().m_pMonster = pMonster;
            pMonster.InitMonster(pGamePlay, pData);
            m_szMonsters.Add(pMonster);
            if (NetworkServer.active)
            {
                NetworkServer.Spawn(pObj);
                (pGamePlay.m_game as FAUnitMode)?.OnMonsterNetSpawn(pObj.GetComponent<NetworkIdentity>().netId);
            }
            pGamePlay.m_game.OnMonsterLoaded(pMonster);
            return pMonster;
        }

        public void OnMonsterRemoved(Monster pMonster)
        {
            m_szMonsters.Remove(pMonster);
        }

        /// <summary>
        /// Kills (drops and death events) or removes every monster made here.
        /// </summary>
        public void ClearAllMonster(bool bKill)
        {
            foreach (var pMonster in new List<Monster>(m_szMonsters))
            {
                if (pMonster == null) continue;
                if (bKill) pMonster.OnMonsterDeath();
                else pMonster.OnDestroyEntity();
            }
            m_szMonsters.Clear();
        }
    }
}
