/*
 * Pools battle game objects by resource path. ConstructObjectAsync hands back a stored object for
 * the path when one exists and otherwise loads a new one through ResourceManager. CollectObject
 * parks objects inactive under BattleResPoolRoot, so a pooled object comes back in that state.
 * ReleaseBattleRes returns every parked object to ResourceManager.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Cysharp.Threading.Tasks;
using GameInit.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public static class BattleResPool
    {
        public static Transform BattleResPoolRoot;
        private static readonly Dictionary<string, Queue<GameObject>> _unitObjectPool = new Dictionary<string, Queue<GameObject>>();


        public static async UniTask<GameObject> ConstructObjectAsync(string path)
        {
            if (_unitObjectPool.TryGetValue(path, out var objects) && objects.Count > 0)
                return objects.Dequeue();

            var res = await ResourceManager.ConstructObjAsync(path);
            return res;
        }

        public static void CollectObject(string path, GameObject gameObject)
        {
            if (gameObject == null) return;

            if (!_unitObjectPool.TryGetValue(path, out var objects))
            {
                objects = new Queue<GameObject>();
                _unitObjectPool.Add(path, objects);
            }

            // The check runs before enqueueing, so a queue can reach 21 objects: at 20 one more is
            // accepted, at 21 the object goes straight back to ResourceManager.
            if (objects.Count > 20)
            {
                ResourceManager.CollectObj(gameObject);
                return;
            }

            objects.Enqueue(gameObject);
            gameObject.SetActive(false);
            gameObject.transform.SetParent(BattleResPoolRoot, false);
        }

        public static void ReleaseBattleRes()
        {
            foreach (var pool in _unitObjectPool)
            {
                while (pool.Value.Count > 0)
                {
                    ResourceManager.CollectObj(pool.Value.Dequeue());
                }
            }

            // Clearing after draining drops the empty queues, so the next CollectObject for a path
            // starts a fresh one.
            _unitObjectPool.Clear();
        }
    }
}
