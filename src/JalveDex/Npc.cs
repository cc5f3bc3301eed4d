using System.Collections.Generic;
using Mirror;
using Newtonsoft.Json;
using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// A service NPC in a room: its data, its game, its service controller and its network entity,
    /// through which clients ask for its services. Spawn builds and network-spawns one.
    /// </summary>
    public class Npc : MonoBehaviour
    {
        /// <summary>The asset id clients build an NPC's object from.</summary>
        public const uint AssetId = 3;

        public NpcData m_NpcData;
        public GamePlay m_GamePlay;
        public GamePlay m_gamePlay => m_GamePlay;
        public NpcNetworkEntity m_pNpcNetworkEntity;
        public NpcCon m_pNpcCon;

        /// <summary>
        /// Builds the NPC's object in the room at its data's position, joins its network entity to it
        /// and spawns it for the room's clients.
        /// </summary>
        public static Npc Spawn(GamePlay pGamePlay, NpcData pData, object pUserData = null)
        {
            var pObj = new GameObject($"Npc_{pData.m_nNpcInfoId}");
            if (pGamePlay.m_root != null) pObj.transform.SetParent(pGamePlay.m_root, false);
            // The data's position is in the room (under the room's root, at its height band), as a save keeps it.
            pObj.transform.localPosition = pData.Position;
            pObj.transform.rotation = pData.Rotation;
            pObj.AddComponent<NetworkIdentity>().assetId = AssetId;
            var pNpc = pObj.AddComponent<Npc>();
            pNpc.m_GamePlay = pGamePlay;
            var pEntity = pObj.AddComponent<NpcNetworkEntity>();
            pEntity.OnInitialize(pNpc, pData, pUserData);
            NetworkServer.Spawn(pObj);
            return pNpc;
        }

        // Called by NpcNetworkEntity.OnInitialize (by reflection, under this name).
        void OnShow(NpcData pData)
        {
            m_NpcData = pData;
            if (m_GamePlay == null) m_GamePlay = GamePlay.GetOwner(gameObject);
            m_pNpcCon = new NpcCon(this);
            // A service (a selection: words, weapons) is open from the start until used; an exit
            // follows the room's teleport state (NpcManager.ChangeCanTransfer).
            if (!System.Array.Exists(pData.m_pCfgData?.m_szNpcSvr ?? new int[0], id => DRCPNNpcService.GetConfig(id)?.m_nTypeID == (int)NpcSvrType.Transfer))
                m_pNpcCon.SetAcOpen(true);
            pData.m_bDestroy = false;
            m_GamePlay?.m_npcManager?.AddNpc(this);
        }

        public void DestroyNpc(NpcCreateType eType)
        {
            if (m_NpcData != null) m_NpcData.m_bDestroy = true;
            if (NetworkServer.active && GetComponent<NetworkIdentity>() != null) NetworkServer.Destroy(gameObject);
            else Destroy(gameObject);
        }

        /// <summary>
        /// What a save keeps of the NPC's services: for each service of its row, its type and (as
        /// JSON) whether its action is open and its once-only service is over.
        /// </summary>
        public List<SaveNpcSvrInfo> GetNpcServiceDataJson()
        {
            string data = JsonConvert.SerializeObject(new
            {
                acOpen = m_pNpcNetworkEntity != null && m_pNpcNetworkEntity.m_bAcOpen,
                over = m_pNpcCon?.m_pNpcExtraConBase.IsOver() ?? false,
            });
            var list = new List<SaveNpcSvrInfo>();
            foreach (int svrId in m_NpcData?.m_pCfgData?.m_szNpcSvr ?? new int[0])
            {
                DRCPNNpcService svr = DRCPNNpcService.GetCfgData(svrId);
                if (svr != null) list.Add(new SaveNpcSvrInfo { svrType = svr.m_nTypeID, svrData = data });
            }
            return list;
        }
    }
}
