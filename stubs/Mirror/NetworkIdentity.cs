// Stand-in for Mirror's NetworkIdentity: the network id of a GameObject, its owner (authority), the connections that
// observe it, and the (de)serialization of all its NetworkBehaviours.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mirror
{
    public partial class NetworkIdentity : MonoBehaviour
    {
        public uint netId { get; internal set; }
        public ulong sceneId;
        public uint assetId;

        public bool isServer { get; internal set; }
        public bool isClient { get; internal set; }
        public bool isLocalPlayer { get; internal set; }

        /// <summary>True on the client that has authority over this object.</summary>
        public bool isOwned { get; internal set; }

        /// <summary>Server side: the client that owns this object (null if the server does).</summary>
        public NetworkConnectionToClient connectionToClient { get; internal set; }

        /// <summary>Client side: the link to the server, for objects this client owns.</summary>
        public NetworkConnection connectionToServer { get; internal set; }

        /// <summary>Server side: the connections that see this object, by connection id.</summary>
        public readonly Dictionary<int, NetworkConnectionToClient> observers = new Dictionary<int, NetworkConnectionToClient>();

        NetworkBehaviour[] networkBehaviours;

        public NetworkBehaviour[] NetworkBehaviours
        {
            get
            {
                if (networkBehaviours == null)
                {
                    // No count limit is checked here, unlike Mirror, which reports an error for
                    // more than 64 NetworkBehaviours on one object.
                    networkBehaviours = GetComponents<NetworkBehaviour>();
                    for (int i = 0; i < networkBehaviours.Length; i++) networkBehaviours[i].ComponentIndex = (byte)i;
                }
                return networkBehaviours;
            }
        }

        /// <summary>The spawned object with this id on the running side (server first).</summary>
        public static NetworkIdentity Find(uint netId)
        {
            if (NetworkServer.active && NetworkServer.spawned.TryGetValue(netId, out NetworkIdentity identity)) return identity;
            return NetworkClient.spawned.TryGetValue(netId, out identity) ? identity : null;
        }

        public bool AssignClientAuthority(NetworkConnectionToClient conn)
        {
            if (!isServer)
            {
                Debug.LogError("AssignClientAuthority can only be called on the server for spawned objects.");
                return false;
            }
            if (conn == null)
            {
                Debug.LogError($"AssignClientAuthority for {gameObject} owner cannot be null. Use RemoveClientAuthority() instead.");
                return false;
            }
            if (connectionToClient != null && conn != connectionToClient)
            {
                Debug.LogError($"AssignClientAuthority for {gameObject} already has an owner. Use RemoveClientAuthority() first.");
                return false;
            }
            SetOwner(conn);
            return true;
        }

        public void RemoveClientAuthority()
        {
            if (!isServer)
            {
                Debug.LogError("RemoveClientAuthority can only be called on the server for spawned objects.");
                return;
            }
            if (connectionToClient?.identity == this)
            {
                Debug.LogError("RemoveClientAuthority cannot remove authority for a player object");
                return;
            }
            SetOwner(null);
        }

        internal void SetOwner(NetworkConnectionToClient conn)
        {
            NetworkConnectionToClient previous = connectionToClient;
            previous?.owned.Remove(this);
            connectionToClient = conn;
            conn?.owned.Add(this);
            if (previous != conn)
            {
                NetworkServer.SendChangeOwner(this, previous);
                NetworkServer.SendChangeOwner(this, conn);
            }
        }

        /// <summary>Mask of the components written, then each component's bytes with their length. A delta clears the dirty state.</summary>
        internal void Serialize(NetworkWriter writer, bool initialState, Func<NetworkBehaviour, bool> include)
        {
            NetworkBehaviour[] components = NetworkBehaviours;
            ulong mask = 0;
            for (int i = 0; i < components.Length; i++)
                if (include(components[i]) && (initialState || components[i].IsDirty()))
                    mask |= 1UL << i;
            writer.WriteVarULong(mask);
            for (int i = 0; i < components.Length; i++)
            {
                if ((mask & (1UL << i)) == 0) continue;
                NetworkWriter part = new NetworkWriter();
                components[i].OnSerialize(part, initialState);
                if (!initialState) components[i].ClearAllDirtyBits();
                writer.WriteArraySegmentAndSize(part.ToArraySegment());
            }
        }

        internal void Deserialize(NetworkReader reader, bool initialState)
        {
            NetworkBehaviour[] components = NetworkBehaviours;
            ulong mask = reader.ReadVarULong();
            for (int i = 0; i < 64; i++)
            {
                if ((mask & (1UL << i)) == 0) continue;
                ArraySegment<byte> part = reader.ReadArraySegmentAndSize();
                if (i < components.Length) components[i].OnDeserialize(new NetworkReader(part), initialState);
            }
        }

        internal bool HasDirtyComponents(Func<NetworkBehaviour, bool> include)
        {
            foreach (NetworkBehaviour component in NetworkBehaviours)
                if (include(component) && component.IsDirty()) return true;
            return false;
        }

        internal void ResetState()
        {
            netId = 0;
            isServer = isClient = isLocalPlayer = isOwned = false;
            connectionToClient = null;
            connectionToServer = null;
            observers.Clear();
        }

        void OnDestroy()
        {
            // Only the server side is handled: unlike Mirror's OnDestroy,
            // NetworkClient.localPlayer is not cleared when the local player object is destroyed.
            if (isServer && NetworkServer.active && netId != 0) NetworkServer.DestroyObject(this, destroyServerObject: false);
        }
    }
}
