// Stand-in for Mirror's NetworkClient, for a stand-in game client: connects to the server over TcpTransport, routes
// server messages to the registered handlers, creates the spawned objects from registered prefabs or spawn handlers,
// applies their state and runs the RPCs sent to them, and sends the state of the ClientToServer components it owns.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Mirror
{
    public static partial class NetworkClient
    {
        static readonly Dictionary<ushort, Action<NetworkReader>> handlers = new Dictionary<ushort, Action<NetworkReader>>();
        static readonly Dictionary<uint, GameObject> prefabs = new Dictionary<uint, GameObject>();
        static readonly Dictionary<uint, Func<SpawnMessage, GameObject>> spawnHandlers = new Dictionary<uint, Func<SpawnMessage, GameObject>>();
        static readonly Dictionary<uint, Action<GameObject>> unspawnHandlers = new Dictionary<uint, Action<GameObject>>();

        public static readonly Dictionary<uint, NetworkIdentity> spawned = new Dictionary<uint, NetworkIdentity>();
        public static TcpTransport transport { get; private set; }
        public static NetworkConnectionToServer connection { get; private set; }
        public static NetworkIdentity localPlayer { get; private set; }
        public static string serverAddress { get; private set; } = "";
        public static bool active => transport != null;
        public static bool isConnected { get; private set; }
        public static bool ready { get; private set; }

        public static Action OnConnectedEvent;
        public static Action OnDisconnectedEvent;

        public static void Connect(string address, int port)
        {
            if (active) return;
            serverAddress = address;
            RegisterBuiltInHandlers();
            RemoteProcedureCalls.PatchAll();
            transport = new TcpTransport
            {
                OnClientConnected = () =>
                {
                    isConnected = true;
                    connection = new NetworkConnectionToServer { isAuthenticated = true };
                    OnConnectedEvent?.Invoke();
                },
                OnClientDataReceived = OnTransportData,
                OnClientDisconnected = Disconnect
            };
            transport.ClientConnect(address, port);
            // The pump object appears only on the first Connect, while Mirror hooks NetworkLoop
            // into the player loop at startup.
            NetworkLoop.Ensure();
        }

        public static void Disconnect()
        {
            if (!active) return;
            bool wasConnected = isConnected;
            transport.ClientDisconnect();
            transport = null;
            isConnected = ready = false;
            connection = null;
            localPlayer = null;
            foreach (NetworkIdentity identity in spawned.Values.ToArray())
                if (identity != null) DestroyLocal(identity);
            spawned.Clear();
            // This drops the game's handlers too, so they must be registered again before
            // reconnecting; Mirror clears them in Shutdown, not in Disconnect.
            handlers.Clear();
            if (wasConnected) OnDisconnectedEvent?.Invoke();
        }

        /// <summary>
        /// A second registration for the same message silently replaces the first, where Mirror
        /// logs a warning.
        /// </summary>
        public static void RegisterHandler<T>(Action<T> handler) where T : struct, NetworkMessage =>
            handlers[NetworkMessageId<T>.Id] = reader => handler(reader.Read<T>());

        public static void UnregisterHandler<T>() where T : struct, NetworkMessage => handlers.Remove(NetworkMessageId<T>.Id);

        public static void Send<T>(T message) where T : struct, NetworkMessage
        {
            if (connection == null)
            {
                Debug.LogError($"NetworkClient.Send {typeof(T).Name}: not connected");
                return;
            }
            connection.Send(message);
        }

        /// <summary>Spawn messages with this prefab's assetId instantiate it.</summary>
        public static void RegisterPrefab(GameObject prefab, uint assetId) => prefabs[assetId] = prefab;

        public static void RegisterSpawnHandler(uint assetId, Func<SpawnMessage, GameObject> spawnHandler, Action<GameObject> unspawnHandler)
        {
            spawnHandlers[assetId] = spawnHandler;
            unspawnHandlers[assetId] = unspawnHandler;
        }

        /// <summary>Tells the server this client is ready to receive spawned objects.</summary>
        public static void Ready()
        {
            // This sets ready even when Send then fails for lack of a connection; Mirror logs an
            // error and returns false when not connected or already ready.
            ready = true;
            Send(new ReadyMessage());
        }

        public static void AddPlayer()
        {
            // Mirror logs an error here when the client is not ready, while this stub calls Ready
            // itself instead.
            if (!ready) Ready();
            Send(new AddPlayerMessage());
        }

        static void RegisterBuiltInHandlers()
        {
            RegisterHandler<SpawnMessage>(OnSpawn);
            RegisterHandler<ObjectDestroyMessage>(msg => OnUnspawn(msg.netId));
            RegisterHandler<ObjectHideMessage>(msg => OnUnspawn(msg.netId));
            RegisterHandler<EntityStateMessage>(msg =>
            {
                if (spawned.TryGetValue(msg.netId, out NetworkIdentity identity) && identity != null)
                    identity.Deserialize(new NetworkReader(msg.payload), false);
            });
            RegisterHandler<RpcMessage>(msg =>
            {
                if (spawned.TryGetValue(msg.netId, out NetworkIdentity identity) && identity != null && msg.componentIndex < identity.NetworkBehaviours.Length)
                {
                    NetworkBehaviour component = identity.NetworkBehaviours[msg.componentIndex];
                    component.Invoke(msg.functionHash, typeof(ClientRpcAttribute), msg.payload, null, typeof(TargetRpcAttribute));
                }
            });
            RegisterHandler<ChangeOwnerMessage>(msg =>
            {
                if (spawned.TryGetValue(msg.netId, out NetworkIdentity identity) && identity != null) ApplySpawnFlags(identity, msg.spawnFlags);
            });
            RegisterHandler<NotReadyMessage>(_ => ready = false);
            // The pong fills only localTime and leaves both prediction-error fields at zero, which
            // Mirror computes.
            RegisterHandler<NetworkPingMessage>(msg => Send(new NetworkPongMessage { localTime = msg.localTime }));
        }

        static void OnTransportData(ArraySegment<byte> data)
        {
            // Each transport payload is read as exactly one message with no batch header, where
            // Mirror unbatches several timestamped messages per payload.
            NetworkReader reader = new NetworkReader(data);
            ushort id = NetworkMessages.UnpackId(reader);
            if (handlers.TryGetValue(id, out var handler)) handler(reader);
            else Debug.LogWarning($"NetworkClient: no handler for message id {id}");
        }

        static void OnSpawn(SpawnMessage msg)
        {
            if (!spawned.TryGetValue(msg.netId, out NetworkIdentity identity) || identity == null)
            {
                // Unlike Mirror, a nonzero sceneId is not looked up among scene objects, so those
                // spawns also need a registered prefab or spawn handler.
                prefabs.TryGetValue(msg.assetId, out GameObject prefab);
                GameObject obj = spawnHandlers.TryGetValue(msg.assetId, out var handler) ? handler(msg)
                    : prefab != null ? UnityEngine.Object.Instantiate(prefab, msg.position, msg.rotation)
                    : null;
                identity = obj != null ? obj.GetComponent<NetworkIdentity>() : null;
                if (identity == null)
                {
                    Debug.LogError($"NetworkClient: no prefab or spawn handler for assetId {msg.assetId} (netId {msg.netId})");
                    return;
                }
                // Instantiate copies only the game's own fields: take the stand-in's from the message and the prefab
                if (prefab != null && !spawnHandlers.ContainsKey(msg.assetId))
                {
                    NetworkBehaviour[] source = prefab.GetComponent<NetworkIdentity>()?.NetworkBehaviours ?? new NetworkBehaviour[0];
                    for (int i = 0; i < source.Length && i < identity.NetworkBehaviours.Length; i++)
                        identity.NetworkBehaviours[i].syncDirection = source[i].syncDirection;
                }
                identity.assetId = msg.assetId;
                identity.sceneId = msg.sceneId;
                identity.transform.localPosition = msg.position;
                identity.transform.localRotation = msg.rotation;
                identity.transform.localScale = msg.scale;
                identity.netId = msg.netId;
                identity.isClient = true;
                identity.connectionToServer = connection;
                spawned[msg.netId] = identity;
                identity.Deserialize(new NetworkReader(msg.payload), true);
                foreach (NetworkBehaviour component in identity.NetworkBehaviours) component.OnStartClient();
            }
            else identity.Deserialize(new NetworkReader(msg.payload), true);
            ApplySpawnFlags(identity, msg.spawnFlags);
        }

        static void ApplySpawnFlags(NetworkIdentity identity, SpawnFlags flags)
        {
            bool wasOwned = identity.isOwned;
            identity.isOwned = (flags & SpawnFlags.isOwner) != 0;
            if (identity.isOwned != wasOwned)
                foreach (NetworkBehaviour component in identity.NetworkBehaviours)
                    if (identity.isOwned) component.OnStartAuthority();
                    else component.OnStopAuthority();
            if ((flags & SpawnFlags.isLocalPlayer) != 0 && !identity.isLocalPlayer)
            {
                identity.isLocalPlayer = true;
                localPlayer = identity;
                foreach (NetworkBehaviour component in identity.NetworkBehaviours) component.OnStartLocalPlayer();
            }
        }

        static void OnUnspawn(uint netId)
        {
            if (!spawned.TryGetValue(netId, out NetworkIdentity identity)) return;
            spawned.Remove(netId);
            if (identity != null) DestroyLocal(identity);
        }

        static void DestroyLocal(NetworkIdentity identity)
        {
            foreach (NetworkBehaviour component in identity.NetworkBehaviours) component.OnStopClient();
            if (localPlayer == identity) localPlayer = null;
            if (unspawnHandlers.TryGetValue(identity.assetId, out var unspawn)) unspawn(identity.gameObject);
            else if (identity.sceneId == 0) UnityEngine.Object.Destroy(identity.gameObject);
            else
            {
                identity.ResetState();
                identity.gameObject.SetActive(false);
            }
        }

        public static void NetworkEarlyUpdate() => transport?.ClientEarlyUpdate();

        /// <summary>Sends the changed state of the ClientToServer components of the objects this client owns.</summary>
        public static void NetworkLateUpdate()
        {
            if (!isConnected) return;
            Func<NetworkBehaviour, bool> clientOwned = c => c.syncDirection == SyncDirection.ClientToServer;
            foreach (NetworkIdentity identity in spawned.Values.ToArray())
            {
                if (identity == null || !identity.isOwned || !identity.HasDirtyComponents(clientOwned)) continue;
                NetworkWriter payload = new NetworkWriter();
                identity.Serialize(payload, false, clientOwned);
                Send(new EntityStateMessage { netId = identity.netId, payload = payload.ToArraySegment() });
            }
        }
    }
}
