// Stand-in for Mirror's NetworkConnectionToClient: the server's end of a client link, with the objects it observes
// and its measured round-trip time.
using System.Collections.Generic;

namespace Mirror
{
    public partial class NetworkConnectionToClient : NetworkConnection
    {
        /// <summary>Round-trip time in seconds, measured with ping/pong.</summary>
        public double rtt;

        /// <summary>The spawned objects this client currently sees.</summary>
        public readonly HashSet<NetworkIdentity> observing = new HashSet<NetworkIdentity>();

        public NetworkConnectionToClient(int networkConnectionId) : base(networkConnectionId) { }

        public override string address => NetworkServer.transport?.ServerGetClientAddress(connectionId) ?? "";

        public override void SendBytes(byte[] data) => NetworkServer.transport?.ServerSend(connectionId, data);

        public override void Disconnect()
        {
            isReady = false;
            NetworkServer.transport?.ServerDisconnect(connectionId);
        }

        internal void AddToObserving(NetworkIdentity netIdentity)
        {
            if (observing.Add(netIdentity)) NetworkServer.SendSpawnMessage(netIdentity, this);
        }

        internal void RemoveFromObserving(NetworkIdentity netIdentity, bool isDestroyed)
        {
            if (!observing.Remove(netIdentity)) return;
            if (isDestroyed) Send(new ObjectDestroyMessage { netId = netIdentity.netId });
            else Send(new ObjectHideMessage { netId = netIdentity.netId });
        }
    }
}
