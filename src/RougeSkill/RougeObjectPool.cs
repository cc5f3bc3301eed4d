/*
 * Caches WordEntryData by word entry id and RougeRuntimeWordPool by pool id for one owner
 * character. The Spawn methods return the cached object or create and store one, so each id maps
 * to one shared instance. OnInitialize should run before spawning so new entries receive the
 * owner.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RougeSkill
{
     public class RougeObjectPool
    {
        private JalveDex.Character m_pOwner;
        
        public void OnInitialize(JalveDex.Character owner)
        {
            m_pOwner = owner;
        }

        //词条对象池中获取词条
        public WordEntryData SpawnWordEntry(int weId)
        {
            m_szWordEntry.TryGetValue(weId, out WordEntryData spawnWordEntry);

            if (spawnWordEntry == null)
            {
                spawnWordEntry = new WordEntryData(m_pOwner);
                m_szWordEntry.Add(weId, spawnWordEntry);
            }
            else if (spawnWordEntry.m_pOwner == null && m_pOwner != null)
            {
                spawnWordEntry.m_pOwner = m_pOwner;
            }

            return spawnWordEntry;
        }
        
        public RougeRuntimeWordPool SpawnRougeRuntimeWordPool(int poolId)
        {
            m_szRougeRuntimeWordPool.TryGetValue(poolId, out RougeRuntimeWordPool runtimeWordPool);

            if (runtimeWordPool == null)
            {
                runtimeWordPool = new RougeRuntimeWordPool();
                m_szRougeRuntimeWordPool.Add(poolId, runtimeWordPool);
            }

            return runtimeWordPool;
        }

        public WordEntryData GetWordEntryData(int weId)
        {
            m_szWordEntry.TryGetValue(weId, out WordEntryData weData);
            return weData;
        }

        public Dictionary<int, WordEntryData> GetAllWordEntry()
        {
            // Returns the live dictionary, so changes made by a caller change the pool.
            return m_szWordEntry;
        }
       
        public void OnRemoveWordEntry(int nWeID)
        {
            if (m_szWordEntry.ContainsKey(nWeID) == false)
                return;

            m_szWordEntry.Remove(nWeID);
        }

        
        public void  ClearData()
        {
            // After clearing, the next spawn of any id creates a new instance.
            m_szWordEntry.Clear();
            m_szRougeRuntimeWordPool.Clear();
        }

        private Dictionary<int, WordEntryData> m_szWordEntry = new Dictionary<int, WordEntryData>();
        private Dictionary<int, RougeRuntimeWordPool> m_szRougeRuntimeWordPool = new Dictionary<int, RougeRuntimeWordPool>();
     }
}
