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
        public const uint AssetId = 20;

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
            pObj.transform.position = pData.Position;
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
        /// What a save keeps of the NPC's service: whether its action is open and its once-only
        /// service is over.
        /// </summary>
        public string GetNpcServiceDataJson()
        {
            return JsonConvert.SerializeObject(new
            {
                acOpen = m_pNpcNetworkEntity != null && m_pNpcNetworkEntity.m_bAcOpen,
                over = m_pNpcCon?.m_pNpcExtraConBase.IsOver() ?? false,
            });
        }
    }
}
