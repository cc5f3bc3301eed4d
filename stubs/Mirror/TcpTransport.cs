// Stand-in for Mirror's transport layer: plain TCP on 127.0.0.1, each message framed with a 4-byte length.
// Socket threads only queue what they receive; ServerEarlyUpdate/ClientEarlyUpdate raise the events on the caller's
// (main) thread.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Mirror
{
    public partial class TcpTransport
    {
        public Action<int> OnServerConnected;
        /// <summary>
        /// Unlike Mirror's Transport events, the data events here carry no channel id, and every
        /// message shares one TCP stream.
        /// </summary>
        public Action<int, ArraySegment<byte>> OnServerDataReceived;
        public Action<int> OnServerDisconnected;
        public Action OnClientConnected;
        public Action<ArraySegment<byte>> OnClientDataReceived;
        public Action OnClientDisconnected;

        enum Kind { Connected, Data, Disconnected }

        readonly ConcurrentQueue<(Kind kind, int id, byte[] data)> serverEvents = new ConcurrentQueue<(Kind, int, byte[])>();
        readonly ConcurrentQueue<(Kind kind, int id, byte[] data)> clientEvents = new ConcurrentQueue<(Kind, int, byte[])>();
        readonly ConcurrentDictionary<int, TcpClient> serverClients = new ConcurrentDictionary<int, TcpClient>();
        TcpListener listener;
        TcpClient client;
        int nextConnectionId;

        /// <summary>The port the server listens on (the bound one when started with port 0).</summary>
        public int ServerPort { get; private set; }

        public bool ServerActive => listener != null;
        public bool ClientConnected => client != null && client.Connected;

        /// <summary>
        /// Takes the port as an argument, whereas Mirror's Transport.ServerStart has no parameters
        /// and uses a port set on the transport.
        /// </summary>
        public void ServerStart(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            ServerPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            TcpListener acceptOn = listener;
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient accepted = acceptOn.AcceptTcpClient();
                        accepted.NoDelay = true;
                        int id = Interlocked.Increment(ref nextConnectionId);
                        serverClients[id] = accepted;
                        serverEvents.Enqueue((Kind.Connected, id, null));
                        StartReceiving(accepted, id, serverEvents, () => serverClients.TryRemove(id, out _));
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true, Name = "Mirror TCP accept" }.Start();
        }

        public void ServerSend(int connectionId, byte[] data)
        {
            if (serverClients.TryGetValue(connectionId, out TcpClient target)) Send(target, data);
        }

        public string ServerGetClientAddress(int connectionId) =>
            serverClients.TryGetValue(connectionId, out TcpClient target) ? target.Client.RemoteEndPoint?.ToString() : "";

        public void ServerDisconnect(int connectionId)
        {
            if (serverClients.TryRemove(connectionId, out TcpClient target)) target.Close();
        }

        public void ServerStop()
        {
            listener?.Stop();
            listener = null;
            foreach (int id in serverClients.Keys) ServerDisconnect(id);
        }

        public void ServerEarlyUpdate()
        {
            while (serverEvents.TryDequeue(out var e))
            {
                switch (e.kind)
                {
                    case Kind.Connected: OnServerConnected?.Invoke(e.id); break;
                    case Kind.Data: OnServerDataReceived?.Invoke(e.id, new ArraySegment<byte>(e.data)); break;
                    case Kind.Disconnected: OnServerDisconnected?.Invoke(e.id); break;
                }
            }
        }

        /// <summary>
        /// Takes the port as an argument, whereas Mirror's Transport.ClientConnect takes only the
        /// address.
        /// </summary>
        public void ClientConnect(string address, int port)
        {
            TcpClient connecting = new TcpClient { NoDelay = true };
            client = connecting;
            new Thread(() =>
            {
                try
                {
                    connecting.Connect(address, port);
                }
                catch (Exception)
                {
                    clientEvents.Enqueue((Kind.Disconnected, 0, null));
                    return;
                }
                clientEvents.Enqueue((Kind.Connected, 0, null));
                StartReceiving(connecting, 0, clientEvents, null);
            }) { IsBackground = true, Name = "Mirror TCP connect" }.Start();
        }

        public void ClientSend(byte[] data)
        {
            if (client != null) Send(client, data);
        }

        public void ClientDisconnect()
        {
            client?.Close();
            client = null;
        }

        public void ClientEarlyUpdate()
        {
            while (clientEvents.TryDequeue(out var e))
            {
                switch (e.kind)
                {
                    case Kind.Connected: OnClientConnected?.Invoke(); break;
                    case Kind.Data: OnClientDataReceived?.Invoke(new ArraySegment<byte>(e.data)); break;
                    case Kind.Disconnected: OnClientDisconnected?.Invoke(); break;
                }
            }
        }

        static void Send(TcpClient target, byte[] data)
        {
            try
            {
                byte[] frame = new byte[4 + data.Length];
                BitConverter.TryWriteBytes(new Span<byte>(frame, 0, 4), data.Length);
                Buffer.BlockCopy(data, 0, frame, 4, data.Length);
                NetworkStream stream = target.GetStream();
                lock (target) stream.Write(frame, 0, frame.Length);
            }
            catch (Exception)
            {
                target.Close();
            }
        }

        static void StartReceiving(TcpClient source, int id, ConcurrentQueue<(Kind, int, byte[])> events, Action onClosed)
        {
            new Thread(() =>
            {
                try
                {
                    NetworkStream stream = source.GetStream();
                    byte[] header = new byte[4];
                    while (true)
                    {
                        stream.ReadExactly(header, 0, 4);
                        int length = BitConverter.ToInt32(header, 0);
                        if (length < 0) throw new InvalidDataException("negative frame length");
                        byte[] data = new byte[length];
                        stream.ReadExactly(data, 0, length);
                        events.Enqueue((Kind.Data, id, data));
                    }
                }
                catch (Exception) { }
                source.Close();
                onClosed?.Invoke();
                events.Enqueue((Kind.Disconnected, id, null));
            }) { IsBackground = true, Name = "Mirror TCP receive" }.Start();
        }
    }
}
