/*
 * Keeps named GameObject pools under one scene object so other code can get and return pooled
 * instances by name. CreatePool makes a child root object for each new name and builds a
 * GameObjectPool on it. GetInstance, PutInstance and GetPool look the pool up by that name and
 * return null or do nothing when the name is unknown. The static Instance points at the most
 * recently awakened manager and is cleared on destroy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Pool;

namespace JalveDex
{
    [DefaultExecutionOrder(100)]
    public class CachePoolManager : MonoBehaviour
    {
        public static CachePoolManager Instance = null;
        readonly Dictionary<string, GameObjectPool> pools = new Dictionary<string, GameObjectPool>();
        readonly Dictionary<string, GameObject> _root = new Dictionary<string, GameObject>();
        private bool collectionCheck = false;

        private void Awake()
        {
            Instance = this;
        }

        void OnDestroy()
        {
            Instance = null;

            // Pools are emptied only when AppState.IsQuit() reports true; otherwise the dictionary
            // keeps its entries.
            if (AppState.IsQuit())
            {
                foreach (var pool in pools.Values)
                {
                    pool.Clear();
                }

                pools.Clear();
            }
        }

        public GameObjectPool GetPool(string name)
        {
            if (pools.TryGetValue(name, out var pool))
            {
                return pool;
            }

            return null;
        }

        public GameObjectPool CreatePool(string cachePoolName, GameObject instance)
        {
            var name = cachePoolName;
            // For an existing name the existing pool is returned, and the instance passed in is
            // ignored.
            if (pools.TryGetValue(name, out var pool))
            {
                return pool;
            }

            var rootName = cachePoolName;
            var root = new GameObject(rootName);
            root.transform.SetParent(transform);
            root.transform.localPosition = Vector3.zero;
            root.transform.localRotation = Quaternion.identity;
            var objectPool = new GameObjectPool(root.transform, instance, OnGetInstance, OnReleaseInstance, collectionCheck);
            pools.Add(name, objectPool);
            _root.Add(name, root);

            return objectPool;
        }

        void OnReleaseInstance(GameObject instance)
        {
        }

        void OnGetInstance(GameObject instance)
        {
        }

        public void RemoveCachePool(string cachePoolName)
        {
            if (pools.TryGetValue(cachePoolName, out var pool))
            {
                pool.Clear();
            }

            // An unknown name is a no-op, because Dictionary.Remove returns false rather than
            // throwing.
            pools.Remove(cachePoolName);
            _root.Remove(cachePoolName);
        }

        public bool ContainsCachePool(string cachePoolName)
        {
            return pools.ContainsKey(cachePoolName);
        }

        public GameObject GetInstance(string cachePoolName, Transform father)
        {
            if (pools.TryGetValue(cachePoolName, out var pool))
            {
                return pool.GetInstance(father);
            }

            return null;
        }

        public void PutInstance(string cachePoolName, GameObject instance)
        {
            if (pools.TryGetValue(cachePoolName, out var pool))
            {
                pool.PutInstance(instance);
            }
        }
        
        public Dictionary<string,GameObjectPool> GetAllPool()
        {
            // Returns the live dictionary, not a copy, so a caller that adds or removes entries
            // changes the manager's own pool set.
            return pools;
        }
    }
} 
