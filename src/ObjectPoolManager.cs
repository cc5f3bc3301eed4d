/*
 * Pools GameObjects per key through a lazily created singleton over one static dictionary. The
 * path and name Load methods skip work on an empty key or while quitting. Otherwise they get or
 * create the key's pool, take an instance parented under the given transform, and pass it with the
 * caller's data to the callback. LoadGameObject returns its instance instead of using a callback.
 * Release finds the pool again through the object's ObjectPoolNode key.
 */
using System.Collections.Generic;
using UnityEngine;
using JalveDex;

public class ObjectPoolManager
{
    private static ObjectPoolManager _inst = null;
    /// <summary>
    /// Static, so every handle shares it; keys are asset paths, entity names or type names.
    /// </summary>
    static Dictionary<string, GameObjectPool> pools = new Dictionary<string, GameObjectPool>();

    public static ObjectPoolManager Inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = new ObjectPoolManager();
            }

            return _inst;
        }
    }

    public static int ActiveObjectCount
    {
        get
        {
            int count = 0;
            foreach (var pool in pools.Values)
            {
                count += pool.ActiveCount;
            }
            return count;
        }
    }

    /// <summary>
    /// Returns null for a null object. An existing node keeps its trail array and only has its key
    /// rewritten, while a new node collects trails from all children, inactive ones included.
    /// </summary>
    ObjectPoolNode GetorAddNode(string name, GameObject obj)
    {
        if (obj == null) return null;

        ObjectPoolNode idcard = obj.GetComponent<ObjectPoolNode>();
        if(idcard == null)
        {
            idcard = obj.AddComponent<ObjectPoolNode>();
            idcard.m_sAssetName = name;
            idcard.trs = obj.GetComponentsInChildren<TrailRenderer>(true);
        }
        else
        {
            if(idcard.m_sAssetName != name)
            {
                idcard.m_sAssetName = name;
            }
        }

        return idcard;
    }

    public void LoadEffectFormRes<T>(string sCfgPath, T attachBulletData, System.Action<GameObject, T> LoadAssetOK, Transform father, bool bIsUI, System.Action pFCB)
    {
        // On an empty path or during quit the callback is never invoked, so callers must not wait
        // on it.
        if (string.IsNullOrEmpty(sCfgPath) || AppState.IsQuit())
        {
            return;
        }

        if (!pools.TryGetValue(sCfgPath, out var pool))
        {
            // First use of a path loads the prefab via Resources and creates its pool; later calls
            // reuse that pool.
            pool = CachePoolManager.Instance.CreatePool(sCfgPath, Resources.Load<GameObject>(sCfgPath));
            pool.isEffectPool = true;
            pools.Add(sCfgPath, pool);
        }

        GameObject GO = pool.GetInstance(father);
        LoadAssetOK(GO, attachBulletData);
    }

    public void LoadUIEffect<T>(string path, T attachBulletData, System.Action<GameObject, T> LoadAssetOK, Transform father)
    {        
        if (string.IsNullOrEmpty(path) || AppState.IsQuit())
        {
            return;
        }

        if (!pools.TryGetValue(path, out var pool))
        {        
            // Same get-or-create, but the prefab comes from a synchronous YooAssetCounter load and
            // isEffectPool is not set.
            pool = CachePoolManager.Instance.CreatePool(path, YooAssetCounter.LoadAssetSync<GameObject>(path).GetAssetObject<GameObject>());
            pools.Add(path, pool);
        }
        GameObject GO = pool.GetInstance(father);     
        
        LoadAssetOK(GO, attachBulletData); 
        
    }

    public void LoadEffect<T>(string path, T attachBulletData, System.Action<GameObject, T> LoadAssetOK, Transform father)
    {
        if (string.IsNullOrEmpty(path) || AppState.IsQuit())
        {
            return;
        }
        if (!pools.TryGetValue(path, out var pool))
        {           
            pool = CachePoolManager.Instance.CreatePool(path, YooAssetCounter.LoadAssetSync<GameObject>(path).GetAssetObject<GameObject>());
            pools.Add(path, pool);
        }
        GameObject GO = pool.GetInstance(father);           
        LoadAssetOK(GO, attachBulletData);
    }

    public GameObject LoadGameObject<T>(Transform father) where T : MonoBehaviour
    {
        // 类型名字
        string className = typeof(T).Name;
        GameObjectPool pool = null;
        if (!pools.TryGetValue(className, out pool))
        {
            GameObject npc = new GameObject(className);
            npc.name = className +"_" + npc.GetInstanceID();
            npc.AddComponent<T>();
            ObjectPoolNode idCard = GetorAddNode(className, npc);
            pool = CachePoolManager.Instance.CreatePool(className, npc);
            pool.isEffectPool = false;
            // Instances spawn active only when the template has no TrailRenderer.
            pool.isSpawnActive = idCard.trs.Length == 0;
            pools.Add(className, pool);
            npc.transform.SetParent(pool.rootPool);
        }
        GameObject GO = null;
        GO = pool.GetInstance(father);
        return GO;
    }

    public void LoadEntity<T>(string name,T attachBulletData, System.Action<GameObject,T> LoadAssetOK, Transform father)
    {
        if (string.IsNullOrEmpty(name) || AppState.IsQuit())
        {
            return;
        }
        // The pool is keyed by the plain name, not assetPath; the path is only used to load the
        // prefab on first use.
        string assetPath = AssetSrcHelp.PrefabAssetPath(name);
        if(!pools.TryGetValue(name, out var pool))
        {
            pool = CachePoolManager.Instance.CreatePool(name, YooAssetCounter.LoadAssetSync<GameObject>(assetPath).GetAssetObject<GameObject>());
            pools.Add(name, pool);
        }
        GameObject GO = pool.GetInstance(father);
        LoadAssetOK(GO,attachBulletData);
    }

    public static string GetAssetName(int nEntityID)
    {
        // Id 0 skips the lookup; ids missing from DRCPNEntity.m_szDict give the same empty result.
        if (nEntityID == 0)
            return "";
        if (DRCPNEntity.m_szDict.TryGetValue(nEntityID, out DRCPNEntity drEntity))
        {
            return drEntity.AssetName;
        }
        return "";
    }

    public void SetParent(GameObject obj)
    {
        ObjectPoolNode node = obj.GetComponent<ObjectPoolNode>();
        if (node != null)
        {
            if (pools.TryGetValue(node.m_sAssetName, out var pool))
            {
                // Skips the reparent when the object already sits under the pool root.
                if( (obj.transform.parent != pool.rootPool))
                    obj.transform.SetParent(pool.rootPool);
            }
        }
    }

    public bool Release(GameObject obj)
    {
        ObjectPoolNode node = obj.GetComponent<ObjectPoolNode>();
        if (node != null)
        {
          
            // Cleared so a reused instance does not draw a trail from its previous position.
            var trs = node.trs;
            foreach (var tr in trs)//清除trailrender
            {
                tr.Clear();
            }
            if (trs.Length > 0 && obj.activeSelf) obj.SetActive(false);
            // A node whose key has no registered pool is not pooled, yet the method still returns
            // true; false only means the object had no node.
            if (pools.TryGetValue(node.m_sAssetName, out var pool))
            {           
                pool.PutInstance(obj);
            }

            return true;
        }
        else
        {
            Debug.LogError("Release is error when node is null.");
            return false;
        }
    }

    public void ClearPool()
    {
        // Leaves the dictionary entries in place, so later loads reuse the same pools instead of
        // loading prefabs again.
        foreach (var pool in pools.Values)
        {
            pool.Clear();
        }
    }
}
