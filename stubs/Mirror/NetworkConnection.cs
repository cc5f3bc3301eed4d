// Stand-in for Mirror's NetworkConnection: one end of a link, with its player object and the objects it owns.
using System.Collections.Generic;

namespace Mirror
{
    public abstract partial class NetworkConnection
    {
        public readonly int connectionId;
        public bool isAuthenticated;
        public object authenticationData;
        public bool isReady;
        public double lastMessageTime;

        /// <summary>The player object of this connection.</summary>
        public NetworkIdentity identity { get; internal set; }

        /// <summary>The objects this connection has authority over.</summary>
        public readonly HashSet<NetworkIdentity> owned = new HashSet<NetworkIdentity>();

        protected NetworkConnection(int connectionId) => this.connectionId = connectionId;

        public abstract string address { get; }

        public void Send<T>(T message) where T : struct, NetworkMessage => SendBytes(NetworkMessages.Pack(message));

        public abstract void SendBytes(byte[] data);

        public abstract void Disconnect();

        public override string ToString() => $"connection({connectionId})";
    }
}
