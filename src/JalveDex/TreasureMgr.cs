/*
 * Spawns treasure entities, tracks them, and saves or restores them as JSON. RoomTreasure and
 * SetCunDang first resolve a Treasure child under the given root into m_pRoot, then build a
 * TreasureData per config row or save entry, spawn it through the entity manager and append it to
 * m_szAllTreasureData. GetCunDang serializes that list, and Clear destroys the networked objects
 * it points to and empties it.
 */
using UnityEngine;
using Mirror;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Collections;

namespace JalveDex
{
    public class TreasureMgr
    {
        private GamePlay m_gamePlay;
        Transform m_pRoot;
        /// <summary>
        /// Every treasure spawned through this manager, in spawn order; GetCunDang saves them in
        /// this order.
        /// </summary>
        private List<TreasureData> m_szAllTreasureData = new List<TreasureData>();
        public TreasureMgr(GamePlay gamePlay)
        {
            m_gamePlay = gamePlay;
        }
        public void Init()
        {
        }

        public void Clear()
        {
            for (int i = 0; i < m_szAllTreasureData.Count; i++)
            {
                if (m_szAllTreasureData[i] == null) continue;

                // Only treasures whose network id is still in the server's spawned table are
                // destroyed; the list is emptied either way.
                if (NetworkServer.spawned.TryGetValue(m_szAllTreasureData[i].m_nNetID, out var netIdentity))
                {
                    NetworkServer.Destroy(netIdentity.gameObject);
                }
            }

            m_szAllTreasureData.Clear();
        }

        public void RoomTreasure(GameObject pRoot, List<int[]> szInfo)
        {
            Init();
            // A null root stops before any treasure is made, and m_pRoot keeps its previous value.
            if (pRoot == null) return;

            m_pRoot = GetRootObj(pRoot);
            for (int i = 0; i < szInfo.Count; i++)
            {
                // Each row needs at least eight ints: position in 0 to 2, rotation in 3 to 5, the
                // treasure config id in 6 and the drop value in 7.
                int[] temp = szInfo[i];
                Vector3 pos = Fun.GetV3(temp[0], temp[1], temp[2]);
                Vector3 rot = Fun.GetV3(temp[3], temp[4], temp[5]);
                CreateTreasure(temp[6], pos, rot, temp[7]);
            }
        }

        public void CreateTreasure(int id, Vector3 pPos, Vector3 pRot, int nDiaoLuo)
        {
            if (DRCPNTreasure.m_szDict.ContainsKey(id) == false)
            {
                Debug.LogError(string.Format("Treasure 配表 id={0} 不存在", id));
                return;
            }

            // ContainsKey above rejects unknown ids, this null check also rejects an id mapped to
            // null, and an m_nEntityId of 0 is refused next; in each case nothing is spawned or
            // tracked.
            DRCPNTreasure pTreasure;
            DRCPNTreasure.m_szDict.TryGetValue(id, out pTreasure);
            if (pTreasure == null)
            {
                Debug.LogError(string.Format("Treasure 配表 id={0} 不存在", id));
                return;
            }

            if (pTreasure.m_nEntityId == 0)
            {
                Debug.LogError(string.Format("Treasure 配表 id={0} m_nEntityId=0", pTreasure.m_nTreasureID));
                return;
            }

            TreasureData pData = new TreasureData(pTreasure.m_nEntityId);
            pData.LoadData(pPos, pRot, nDiaoLuo, m_pRoot, pTreasure, m_gamePlay, m_gamePlay.scene);

            m_gamePlay.m_entityManager.SpawnTreasure(pData);
            m_szAllTreasureData.Add(pData);
        }

        public void CreateTreasure(TreasureData treasureData)
        {
            // Reuses the root set by the last RoomTreasure or SetCunDang call.
            treasureData.m_pRoot = m_pRoot;
            m_gamePlay.m_entityManager.SpawnTreasure(treasureData);
            m_szAllTreasureData.Add(treasureData);            
        }

        public Transform GetRootObj(GameObject obj)
        {
            // Finds a direct child named Treasure, or creates one at the parent's local origin, so
            // repeated calls share one container.
            Transform temp = obj.transform.Find("Treasure");
            if (temp == null)
            {
                temp = new GameObject("Treasure").transform;

                temp.SetParent(obj.transform, false);
                temp.SetLocalPositionAndRotation(Vector3.zero, Quaternion.identity);
            }

            return temp;
        }

        public ArrayList GetCunDang()
        {
            ArrayList pArrayList = new ArrayList();

            for (int i = 0; i < m_szAllTreasureData.Count; i++)
            {
                TreasureCunDang pDataJson = new TreasureCunDang();

                // The factor 100 here pairs with 0.01 in SetCunDang, so vectors travel as integer
                // lists.
                pDataJson.m_pPos = Fun.V3ToList(m_szAllTreasureData[i].m_pPos, 100);
                pDataJson.m_pRot = Fun.V3ToList(m_szAllTreasureData[i].m_pRot, 100);
                pDataJson.m_nDiaoLuo = m_szAllTreasureData[i].m_nDiaoLuo;
                pDataJson.TreasureID = m_szAllTreasureData[i].m_pDRCPNTreasure.m_nTreasureID;
                pDataJson.IsOpen = m_szAllTreasureData[i].IsOpen;
                pArrayList.Add(JsonConvert.SerializeObject(pDataJson));
            }

            return pArrayList;
        }

        public void SetCunDang(GameObject pRoot, ArrayList arrayList)
        {
            if (arrayList == null || arrayList.Count == 0) return;

            if (pRoot == null) return;
            m_pRoot = GetRootObj(pRoot);

            for (int i = 0; i < arrayList.Count; i++)
            {
                // Each entry is unescaped before parsing; an id missing from the config table is
                // logged and skipped without stopping the loop.
                TreasureCunDang pDataJson = JsonConvert.DeserializeObject<TreasureCunDang>(
                    System.Text.RegularExpressions.Regex.Unescape((string)arrayList[i]));

                DRCPNTreasure pTreasure;
                DRCPNTreasure.m_szDict.TryGetValue(pDataJson.TreasureID, out pTreasure);
                if (pTreasure == null)
                {
                    Debug.LogError(string.Format("Treasure 配表 id={0} 不存在", pDataJson.TreasureID));
                    continue;
                }

                TreasureData pData = new TreasureData(pTreasure.m_nEntityId);
                pData.LoadData(Fun.ListToV3(pDataJson.m_pPos, 0.01f), Fun.ListToV3(pDataJson.m_pRot, 0.01f), pDataJson.m_nDiaoLuo, m_pRoot, pTreasure, m_gamePlay, m_gamePlay.scene);
                // The saved open state is applied after LoadData.
                pData.IsOpen = pDataJson.IsOpen;

                m_gamePlay.m_entityManager.SpawnTreasure(pData);
                m_szAllTreasureData.Add(pData);
            }
        }
    }
    /// <summary>
    /// One saved treasure as written by GetCunDang: scaled position and rotation lists, drop value,
    /// config id and open state as an int.
    /// </summary>
    [System.Serializable]
    public class TreasureCunDang
    {
        public List<int> m_pPos;
        public List<int> m_pRot;
        public int m_nDiaoLuo;
        public int TreasureID;
        public int IsOpen;
    }

}
