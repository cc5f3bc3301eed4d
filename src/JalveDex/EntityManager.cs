using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Battle;
using Mirror;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace JalveDex
{
    /// <summary>
    /// Spawns a room's networked objects in its scene: the players' objects (given to their
    /// connections), NPCs and treasures. An object's parts come from its prefab, which ships as
    /// data: Data/Prefabs/&lt;name&gt;.prefab, a line "assetId: N" (what a client builds it from),
    /// a line ". : Component Component ...", for state the owning client writes a line
    /// "clientToServer: Component ..." (those components' sync direction) and a line "layer: N" for
    /// an object off the default layer (a monster's, which the players' hits look for).
    /// </summary>
    public class EntityManager
    {
        private readonly GamePlay m_gamePlay;
        private static readonly Dictionary<string, (uint assetId, Type[] parts, Type[] clientToServer, int layer)> s_prefabs = new Dictionary<string, (uint, Type[], Type[], int)>();

        public EntityManager(GamePlay gamePlay)
        {
            m_gamePlay = gamePlay;
        }

        /// <summary>
        /// The player object of uid, in the room's scene and its Y band, owned by conn: Partner,
        /// PartnerNetworkEntity, PartnerNetworkEntityUp (its client state synced from the client)
        /// and the skill entity, the partner built from the player's room data. Null when the room
        /// does not list the uid or the connection cannot take it.
        /// </summary>
        public Partner CreatePartner(NetworkConnectionToClient conn, long uid)
        {
            BattleRoom room = m_gamePlay.m_room;
            if (room.roomData == null || !room.roomData.players.TryGetValue(uid, out RoomPlayerData playerData))
            {
                return null;
            }

            GameObject go = Instantiate("Player", $"Player_{uid}", room.scene);
            int nPos = room.playerAgents?.Count ?? 0;
            Vector3 pos = m_gamePlay.m_game != null ? m_gamePlay.m_game.GetPlayerPartnerPos(nPos, (int)uid) : Vector3.zero;
            float rot = m_gamePlay.m_game != null ? m_gamePlay.m_game.GetPlayerPartnerRot(nPos, (int)uid) : 0;
            go.transform.SetPositionAndRotation(pos, Quaternion.Euler(0, rot, 0));

            Partner partner = go.GetComponent<Partner>();
            partner.InitPartner(m_gamePlay, uid, playerData);

            if (conn != null && !NetworkServer.AddPlayerForConnection(conn, go))
            {
                UnityEngine.Object.Destroy(go);
                return null;
            }
            partner.m_pData.m_nNetID = go.GetComponent<NetworkIdentity>().netId;
            return partner;
        }

        /// <summary>An NPC of the room, spawned to the room's players (Npc.Spawn); its data keeps its net id.</summary>
        public Npc SpawnNpc(NpcData npcData, object userData)
        {
            Npc npc = Npc.Spawn(m_gamePlay, npcData, userData);
            npcData.m_nNetID = npc.GetComponent<NetworkIdentity>().netId;
            return npc;
        }

        /// <summary>
        /// A room chest (its data placed under the room's root, so already in the room's band),
        /// spawned to the room's players; its data keeps its net id.
        /// </summary>
        public TreasureNetworkEntity SpawnTreasure(TreasureData data)
        {
            BattleRoom room = m_gamePlay.m_room;
            GameObject go = Instantiate("Treasure", $"Treasure_{data.Id}", room.scene);
            go.transform.SetPositionAndRotation(data.Position, data.Rotation);
            var entity = go.GetComponent<TreasureNetworkEntity>();
            entity.m_pData = data;
            if (NetworkServer.active) NetworkServer.Spawn(go);
            data.m_nNetID = go.GetComponent<NetworkIdentity>().netId;
            return entity;
        }

        /// <summary>
        /// A skill's networked entity (its prefab by name) in the room's scene; the skill fills it
        /// and spawns it.
        /// </summary>
        public T CreateSkillActionEntity<T>(string prefab) where T : Component
        {
            GameObject go = Instantiate(prefab, prefab, m_gamePlay.m_room.scene);
            return go.GetComponent<T>() ?? go.AddComponent<T>();
        }

        /// <summary>An object built from a prefab's parts, moved into the scene.</summary>
        public static GameObject Instantiate(string prefab, string name, Scene scene)
        {
            var go = new GameObject(name);
            if (scene.IsValid()) SceneManager.MoveGameObjectToScene(go, scene);
            var (assetId, parts, clientToServer, layer) = Prefab(prefab);
            go.layer = layer;
            foreach (Type type in parts)
            {
                if (go.GetComponent(type) == null) go.AddComponent(type);
            }
            foreach (Type type in clientToServer)
            {
                ((NetworkBehaviour)go.GetComponent(type)).syncDirection = SyncDirection.ClientToServer;
            }
            NetworkIdentity identity = go.GetComponent<NetworkIdentity>();
            if (identity != null) identity.assetId = assetId;
            return go;
        }

        /// <summary>A prefab's asset id, component types, client-to-server components and layer (Data/Prefabs/&lt;prefab&gt;.prefab).</summary>
        public static (uint assetId, Type[] parts, Type[] clientToServer, int layer) Prefab(string prefab)
        {
            if (s_prefabs.TryGetValue(prefab, out var found)) return found;
            string file = Path.Combine(AppContext.BaseDirectory, "Data", "Prefabs", prefab + ".prefab");
            if (!File.Exists(file))
            {
                throw new FileNotFoundException($"prefab {prefab} not found", file);
            }
            string[] lines = File.ReadAllLines(file);
            string idLine = lines.FirstOrDefault(l => l.StartsWith("assetId:"));
            uint assetId = idLine != null ? uint.Parse(idLine.Substring(8).Trim()) : 0;
            Type[] parts = lines.First(l => l.StartsWith(". :")).Substring(3)
                .Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(FindType).ToArray();
            string c2sLine = lines.FirstOrDefault(l => l.StartsWith("clientToServer:"));
            Type[] clientToServer = c2sLine == null ? Array.Empty<Type>() : c2sLine.Substring(15)
                .Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(FindType).ToArray();
            string layerLine = lines.FirstOrDefault(l => l.StartsWith("layer:"));
            int layer = layerLine != null ? int.Parse(layerLine.Substring(6).Trim()) : 0;
            return s_prefabs[prefab] = (assetId, parts, clientToServer, layer);
        }

        private static Type FindType(string name)
        {
            foreach (string ns in new[] { "JalveDex.", "Mirror.", "", "TrueSync.", "UnityEngine." })
            {
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type type = assembly.GetType(ns + name);
                    if (type != null && typeof(Component).IsAssignableFrom(type)) return type;
                }
            }
            throw new TypeLoadException($"prefab component {name} not found");
        }
    }
}
