// Stand-in for Mirror's NetworkServer: listens on 127.0.0.1 (TcpTransport), keeps the client connections, routes
// their messages to the registered handlers, spawns and destroys networked objects, keeps each object's observers
// (through the InterestManagement component when there is one) and sends the changed state of spawned objects.
// NetworkLoop pumps it every frame (NetworkEarlyUpdate before Update, NetworkLateUpdate after LateUpdate).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Mirror
{
    public static partial class NetworkServer
    {
        static readonly Dictionary<ushort, Action<NetworkConnectionToClient, NetworkReader>> handlers = new Dictionary<ushort, Action<NetworkConnectionToClient, NetworkReader>>();
        static uint nextNetworkId = 1;
        static double lastPingTime;

        public static bool active { get; private set; }
        public static int maxConnections;
        public static TcpTransport transport { get; private set; }
        public static InterestManagement aoi;

        public static readonly Dictionary<int, NetworkConnectionToClient> connections = new Dictionary<int, NetworkConnectionToClient>();
        public static readonly Dictionary<uint, NetworkIdentity> spawned = new Dictionary<uint, NetworkIdentity>();

        public static Action<NetworkConnectionToClient> OnConnectedEvent;
        public static Action<NetworkConnectionToClient> OnDisconnectedEvent;

        /// <summary>The port the server listens on.</summary>
        public static int port => transport?.ServerPort ?? 0;

        /// <summary>Starts listening on 127.0.0.1:<paramref name="listenPort"/> (0 picks a free port).</summary>
        public static void Listen(int maxConns, int listenPort = 7777)
        {
            if (active) return;
            maxConnections = maxConns;
            RegisterBuiltInHandlers();
            RemoteProcedureCalls.PatchAll();
            transport = new TcpTransport
            {
                OnServerConnected = OnTransportConnected,
                OnServerDataReceived = OnTransportData,
                OnServerDisconnected = OnTransportDisconnected
            };
            transport.ServerStart(listenPort);
            active = true;
            NetworkLoop.Ensure();
        }

        public static void Shutdown()
        {
            if (!active) return;
            foreach (NetworkConnectionToClient conn in connections.Values.ToArray()) conn.Disconnect();
            transport.ServerStop();
            foreach (NetworkIdentity identity in spawned.Values.ToArray())
                if (identity != null)
                {
                    foreach (NetworkBehaviour component in identity.NetworkBehaviours) component.OnStopServer();
                    identity.ResetState();
                }
            spawned.Clear();
            connections.Clear();
            handlers.Clear();
            OnConnectedEvent = null;
            OnDisconnectedEvent = null;
            active = false;
            transport = null;
        }

        // ---- messages ----

        public static void RegisterHandler<T>(Action<NetworkConnectionToClient, T> handler, bool requireAuthentication = true) where T : struct, NetworkMessage
        {
            ushort id = NetworkMessageId<T>.Id;
            if (handlers.ContainsKey(id)) Debug.LogWarning($"NetworkServer.RegisterHandler replacing handler for {typeof(T).FullName}");
            handlers[id] = (conn, reader) =>
            {
                if (requireAuthentication && !conn.isAuthenticated)
                {
                    Debug.LogWarning($"Disconnecting {conn}: unauthenticated message {typeof(T).Name}");
                    conn.Disconnect();
                    return;
                }
                handler(conn, reader.Read<T>());
            };
        }

        public static void ReplaceHandler<T>(Action<NetworkConnectionToClient, T> handler, bool requireAuthentication = true) where T : struct, NetworkMessage
        {
            handlers.Remove(NetworkMessageId<T>.Id);
            RegisterHandler(handler, requireAuthentication);
        }

        public static void UnregisterHandler<T>() where T : struct, NetworkMessage => handlers.Remove(NetworkMessageId<T>.Id);

        public static void SendToAll<T>(T message) where T : struct, NetworkMessage
        {
            foreach (NetworkConnectionToClient conn in connections.Values) conn.Send(message);
        }

        public static void SendToReady<T>(T message) where T : struct, NetworkMessage
        {
            foreach (NetworkConnectionToClient conn in connections.Values)
                if (conn.isReady) conn.Send(message);
        }

        static void RegisterBuiltInHandlers()
        {
            RegisterHandler<ReadyMessage>((conn, _) => SetClientReady(conn));
            RegisterHandler<CommandMessage>(OnCommandMessage);
            RegisterHandler<EntityStateMessage>(OnEntityStateMessage);
            RegisterHandler<NetworkPongMessage>((conn, msg) => conn.rtt = Time.realtimeSinceStartup - msg.localTime, false);
        }

        static void OnTransportConnected(int connectionId)
        {
            if (connections.Count >= maxConnections)
            {
                transport.ServerDisconnect(connectionId);
                return;
            }
            // no authenticator: every connection is authenticated
            NetworkConnectionToClient conn = new NetworkConnectionToClient(connectionId) { isAuthenticated = true };
            connections[connectionId] = conn;
            OnConnectedEvent?.Invoke(conn);
        }

        static void OnTransportData(int connectionId, ArraySegment<byte> data)
        {
            if (!connections.TryGetValue(connectionId, out NetworkConnectionToClient conn)) return;
            conn.lastMessageTime = Time.realtimeSinceStartup;
            NetworkReader reader = new NetworkReader(data);
            ushort id = NetworkMessages.UnpackId(reader);
            // A message id with no handler is only logged here and the connection stays open;
            // Mirror's server disconnects a client whose message it cannot unpack and invoke.
            if (handlers.TryGetValue(id, out var handler))
            {
                try { handler(conn, reader); }
                catch (Exception e)
                {
                    Debug.LogError($"NetworkServer: message {id} from {conn} failed, disconnecting: {e}");
                    conn.Disconnect();
                }
            }
            else Debug.LogWarning($"NetworkServer: no handler for message id {id} from {conn}");
        }

        static void OnTransportDisconnected(int connectionId)
        {
            if (!connections.TryGetValue(connectionId, out NetworkConnectionToClient conn)) return;
            connections.Remove(connectionId);
            conn.isReady = false;
            foreach (NetworkIdentity identity in conn.observing.ToArray()) identity.observers.Remove(connectionId);
            conn.observing.Clear();
            if (OnDisconnectedEvent != null) OnDisconnectedEvent(conn);
            else DestroyPlayerForConnection(conn);
        }

        /// <summary>Destroys the player object and the other objects the connection owns.</summary>
        public static void DestroyPlayerForConnection(NetworkConnectionToClient conn)
        {
            foreach (NetworkIdentity identity in conn.owned.ToArray())
                if (identity != null) Destroy(identity.gameObject);
            conn.owned.Clear();
            conn.identity = null;
        }

        static void OnCommandMessage(NetworkConnectionToClient conn, CommandMessage msg)
        {
            if (!spawned.TryGetValue(msg.netId, out NetworkIdentity identity) || identity == null)
            {
                Debug.LogWarning($"Command for unknown object {msg.netId} from {conn}");
                return;
            }
            if (msg.componentIndex >= identity.NetworkBehaviours.Length) return;
            identity.NetworkBehaviours[msg.componentIndex].Invoke(msg.functionHash, typeof(CommandAttribute), msg.payload, conn);
        }

        /// <summary>State of a ClientToServer component from the client that owns it.</summary>
        static void OnEntityStateMessage(NetworkConnectionToClient conn, EntityStateMessage msg)
        {
            if (!spawned.TryGetValue(msg.netId, out NetworkIdentity identity) || identity == null) return;
            if (identity.connectionToClient != conn)
            {
                Debug.LogWarning($"{conn} sent state for {identity.name} it does not own; ignored");
                return;
            }
            identity.Deserialize(new NetworkReader(msg.payload), false);
        }

        public static void SetClientReady(NetworkConnectionToClient conn)
        {
            conn.isReady = true;
            foreach (NetworkIdentity identity in spawned.Values.ToArray())
                if (identity != null && identity.gameObject.activeSelf && (aoi == null || identity.connectionToClient == conn || aoi.OnCheckObserver(identity, conn)))
                    AddObserver(identity, conn);
        }

        public static void SetClientNotReady(NetworkConnectionToClient conn)
        {
            conn.isReady = false;
            foreach (NetworkIdentity identity in conn.observing.ToArray()) identity.observers.Remove(conn.connectionId);
            conn.observing.Clear();
            conn.Send(new NotReadyMessage());
        }

        // ---- spawning ----

        public static void Spawn(GameObject obj, NetworkConnection ownerConnection = null)
        {
            if (!active)
            {
                Debug.LogError("NetworkServer.Spawn: the server is not active.");
                return;
            }
            NetworkIdentity identity = obj.GetComponent<NetworkIdentity>();
            if (identity == null)
            {
                Debug.LogError($"NetworkServer.Spawn: {obj} has no NetworkIdentity.");
                return;
            }
            if (spawned.ContainsKey(identity.netId)) return;
            identity.netId = nextNetworkId++;
            identity.isServer = true;
            spawned[identity.netId] = identity;
            if (ownerConnection is NetworkConnectionToClient owner) identity.SetOwner(owner);
            foreach (NetworkBehaviour component in identity.NetworkBehaviours) component.OnStartServer();
            aoi?.OnSpawned(identity);
            RebuildObservers(identity, true);
        }

        /// <summary>
        /// An ownerPlayer without a NetworkIdentity, or whose identity has no client connection,
        /// spawns the object with no owner here; Mirror logs an error and does not spawn it.
        /// </summary>
        public static void Spawn(GameObject obj, GameObject ownerPlayer) =>
            Spawn(obj, ownerPlayer.GetComponent<NetworkIdentity>()?.connectionToClient);

        /// <summary>Removes the object from the clients and the server's spawned list; the server keeps the object.</summary>
        public static void UnSpawn(GameObject obj)
        {
            NetworkIdentity identity = obj != null ? obj.GetComponent<NetworkIdentity>() : null;
            if (identity != null) DestroyObject(identity, destroyServerObject: false);
        }

        public static void Destroy(GameObject obj)
        {
            NetworkIdentity identity = obj != null ? obj.GetComponent<NetworkIdentity>() : null;
            if (identity == null)
            {
                if (obj != null) UnityEngine.Object.Destroy(obj);
                return;
            }
            DestroyObject(identity, destroyServerObject: true);
        }

        internal static void DestroyObject(NetworkIdentity identity, bool destroyServerObject)
        {
            if (identity.netId != 0 && spawned.Remove(identity.netId))
            {
                aoi?.OnDestroyed(identity);
                foreach (NetworkConnectionToClient conn in identity.observers.Values.ToArray())
                    conn.RemoveFromObserving(identity, true);
                identity.connectionToClient?.owned.Remove(identity);
                if (identity.connectionToClient?.identity == identity) identity.connectionToClient.identity = null;
                foreach (NetworkBehaviour component in identity.NetworkBehaviours) component.OnStopServer();
                identity.ResetState();
            }
            if (destroyServerObject) UnityEngine.Object.Destroy(identity.gameObject);
        }

        // ---- players ----

        public static bool AddPlayerForConnection(NetworkConnectionToClient conn, GameObject player)
        {
            NetworkIdentity identity = player != null ? player.GetComponent<NetworkIdentity>() : null;
            if (identity == null)
            {
                Debug.LogWarning($"AddPlayerForConnection: {player} has no NetworkIdentity");
                return false;
            }
            if (conn.identity != null)
            {
                Debug.LogWarning($"AddPlayerForConnection: {conn} already has a player");
                return false;
            }
            conn.identity = identity;
            identity.SetOwner(conn);
            if (!conn.isReady) SetClientReady(conn);
            if (spawned.ContainsKey(identity.netId)) RebuildObservers(identity, false);
            else Spawn(player, conn);
            return true;
        }

        public static void RemovePlayerForConnection(NetworkConnection conn, bool destroyServerObject) =>
            RemovePlayerForConnection(conn, destroyServerObject ? RemovePlayerOptions.Destroy : RemovePlayerOptions.KeepActive);

        public static void RemovePlayerForConnection(NetworkConnection conn, RemovePlayerOptions removeOptions)
        {
            NetworkIdentity identity = conn?.identity;
            if (identity == null) return;
            conn.identity = null;
            switch (removeOptions)
            {
                case RemovePlayerOptions.KeepActive:
                    identity.SetOwner(null);
                    break;
                case RemovePlayerOptions.Unspawn:
                    UnSpawn(identity.gameObject);
                    break;
                case RemovePlayerOptions.Destroy:
                    Destroy(identity.gameObject);
                    break;
            }
        }

        // ---- observers ----

        public static void RebuildObservers(NetworkIdentity identity, bool initialize)
        {
            if (identity == null || identity.netId == 0) return;
            HashSet<NetworkConnectionToClient> newObservers = new HashSet<NetworkConnectionToClient>();
            if (aoi != null) aoi.OnRebuildObservers(identity, newObservers);
            else
                foreach (NetworkConnectionToClient conn in connections.Values)
                    if (conn.isReady) newObservers.Add(conn);
            // the owner always sees its own objects
            if (identity.connectionToClient != null && identity.connectionToClient.isReady) newObservers.Add(identity.connectionToClient);
            foreach (NetworkConnectionToClient conn in identity.observers.Values.ToArray())
                if (!newObservers.Contains(conn))
                {
                    identity.observers.Remove(conn.connectionId);
                    conn.RemoveFromObserving(identity, false);
                }
            foreach (NetworkConnectionToClient conn in newObservers)
                if (conn.isReady) AddObserver(identity, conn);
        }

        static void AddObserver(NetworkIdentity identity, NetworkConnectionToClient conn)
        {
            if (identity.observers.ContainsKey(conn.connectionId)) return;
            // the new observer gets the full state: the others get the changes so far first, so none is sent twice
            if (identity.observers.Count > 0) SendChanges(identity);
            else
                foreach (NetworkBehaviour component in identity.NetworkBehaviours) component.ClearAllDirtyBits();
            identity.observers[conn.connectionId] = conn;
            conn.AddToObserving(identity);
        }

        internal static void SendSpawnMessage(NetworkIdentity identity, NetworkConnectionToClient conn)
        {
            NetworkWriter payload = new NetworkWriter();
            identity.Serialize(payload, true, _ => true);
            Transform transform = identity.transform;
            conn.Send(new SpawnMessage
            {
                netId = identity.netId,
                spawnFlags = SpawnFlagsFor(identity, conn),
                sceneId = identity.sceneId,
                assetId = identity.assetId,
                position = transform.localPosition,
                rotation = transform.localRotation,
                scale = transform.localScale,
                payload = payload.ToArraySegment()
            });
        }

        internal static void SendChangeOwner(NetworkIdentity identity, NetworkConnectionToClient conn)
        {
            if (conn == null || identity.netId == 0 || !identity.observers.ContainsKey(conn.connectionId)) return;
            conn.Send(new ChangeOwnerMessage { netId = identity.netId, spawnFlags = SpawnFlagsFor(identity, conn) });
        }

        static SpawnFlags SpawnFlagsFor(NetworkIdentity identity, NetworkConnectionToClient conn) =>
            (identity.connectionToClient == conn ? SpawnFlags.isOwner : SpawnFlags.None) |
            (conn.identity == identity ? SpawnFlags.isLocalPlayer : SpawnFlags.None);

        static void SendChanges(NetworkIdentity identity)
        {
            if (!identity.HasDirtyComponents(_ => true)) return;
            NetworkWriter payload = new NetworkWriter();
            identity.Serialize(payload, false, _ => true);
            EntityStateMessage message = new EntityStateMessage { netId = identity.netId, payload = payload.ToArraySegment() };
            foreach (NetworkConnectionToClient conn in identity.observers.Values)
                if (conn.isReady) conn.Send(message);
        }

        // ---- per frame ----

        public static void NetworkEarlyUpdate()
        {
            if (active) transport.ServerEarlyUpdate();
        }

        /// <summary>Sends the changed state of each spawned object to its observers, and pings the clients every 2 s.</summary>
        public static void NetworkLateUpdate()
        {
            if (!active) return;
            // State goes out on every call, so every frame while the server is active; Mirror's
            // server broadcasts only once per send interval derived from its sendRate.
            foreach (NetworkIdentity identity in spawned.Values.ToArray())
                if (identity != null && identity.observers.Count > 0) SendChanges(identity);
            double now = Time.realtimeSinceStartup;
            if (now - lastPingTime >= 2)
            {
                lastPingTime = now;
                SendToReady(new NetworkPingMessage { localTime = now });
            }
        }
    }
}
