// Stand-in for Mirror's NetworkConnectionToServer: the client's end of its link to the server.
namespace Mirror
{
    public partial class NetworkConnectionToServer : NetworkConnection
    {
        public NetworkConnectionToServer() : base(0) { }

        public override string address => NetworkClient.serverAddress;

        public override void SendBytes(byte[] data) => NetworkClient.transport?.ClientSend(data);

        public override void Disconnect() => NetworkClient.Disconnect();
    }
}
