/*
 * Pools copies of one template GameObject under a root transform, on top of Unity's ObjectPool.
 * Spawn instantiates copies under the root and releases them into the pool, and GetInstance takes
 * one out, activates it and reparents it. The pool therefore has to be stocked by Spawn before
 * instances are requested. PutInstance resets an object against the template before releasing it
 * again. SpawnAll counts every object Spawn created, and ActiveCount counts the objects currently
 * handed out.
 */
using UnityEngine.Pool;
using UnityEngine;
using UnityEngine.Events;

namespace JalveDex
{
    /// <summary>
    /// ObjectPool 游戏资源池
    /// </summary>
    public class GameObjectPool : ObjectPool<GameObject>
    {
        /// <summary>
        /// 在上面创建出实例的父节点
        /// </summary>
        public Transform rootPool;

        /// <summary>
        /// 实例 
        /// </summary>
        public GameObject instance;

        /// <summary>
        /// 创建对象总数量
        /// </summary>
        public int SpawnAll { get; private set; }

        /// <summary>
        /// 出池对象数量
        /// </summary>
        public int ActiveCount { get; private set; }
        /// <summary>
        /// 出池对象的启用状态
        /// </summary>
        public bool isSpawnActive = true;
        /// <summary>
        /// 每次创建数量
        /// </summary>
        private int SpawnCount = 1;
        /// <summary>
        /// 创建最大数量
        /// </summary>
        private int SpawnMaxCount = 16;
        /// <summary>
        /// 是否是特效资源池
        /// </summary>
        public bool isEffectPool = false;
        private string AssetName;

        /// <summary>
        /// GameObjectPool
        /// </summary>
        /// <param name="rootPool">在上面创建出实例的父节点</param>
        /// <param name="instance">出池的实例对象</param>
        public GameObjectPool(Transform rootPool, GameObject instance, UnityAction<GameObject> actionOnGet, UnityAction<GameObject> actionOnRelease, bool collectionCheck = true) : base(() => null, null, null, null, true, 10, 10000)
        {
            // The base pool is built with collection checking on, a default capacity of 10 and a
            // maximum size of 10000, so releasing an object that is already in the pool throws.
            this.rootPool = rootPool;
            this.instance = instance;
            // Used only in Spawn's error log; null when no template is given.
            AssetName = instance?.name;
        }

        public void SetTempInstance(GameObject pTempIns)
        {
            instance = pTempIns; //临时需求
        }

        /// <summary>
        /// 实例出池
        /// </summary>
        /// <param name="father">设置父节点</param>
        /// <returns>返回实例</returns>
        public GameObject GetInstance(Transform father)
        {
            if (father == null) father = rootPool;
            GameObject obj = Get();
            obj.SetActive(true);
            ++ActiveCount; //增加出池数量
            // An object requested under the root keeps its position. One moved to another parent
            // has its local position zeroed, while rotation and scale are kept.
            if (father != rootPool)
            {
                obj.transform.SetParent(father);
                if (obj.transform.localPosition != Vector3.zero)
                    obj.transform.localPosition = Vector3.zero;
            }

            return obj;
        }

        /// <summary>
        ///  回池
        /// </summary>
        public void PutInstance(GameObject obj)
        {
            // A returned object is parented back under the root, placed at zero with rotation
            // cleared, given the template's scale and deactivated before Release.
            if (obj.transform.parent != rootPool) obj.transform.SetParent(rootPool);
            //初始化位置
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localRotation = Quaternion.identity;
            //初始化大小
            obj.transform.localScale = this.instance.transform.localScale;
            obj.SetActive(false);
            // Stays accurate only if each PutInstance matches an earlier GetInstance.
            --ActiveCount; //减少出池数量
            Release(obj);
        }
        /// <summary>
        /// 创建对象
        /// </summary>
        /// <param name="num"></param>
        public void Spawn(int num)
        {
            if (instance == null)
            {
                Debug.LogError("Instantiate object is null.AssetName = " + AssetName);
                return;
            }

            // Grows by the requested count before any copy is made, so Spawn(5) adds 5 and puts
            // five copies straight into the pool.
            SpawnAll += num; //增加创建总数量
            //先创建出来
            for (int i = 0, max = num; i < max; ++i)
            {
                GameObject newObj = GameObject.Instantiate(this.instance, rootPool.position, rootPool.rotation, rootPool);
                // Copies take the isSpawnActive state, which is true by default, so pooled copies
                // can sit active under the root until they are handed out and returned.
                if (newObj.activeSelf != isSpawnActive) newObj.SetActive(isSpawnActive);
                Release(newObj);
            }
        }
        /// <summary>
        /// 清除
        /// </summary>
        public void Clear()
        {
        }
    }
} 
