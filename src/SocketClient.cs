/*
 * Declares socket client callbacks, a stack-only packet writer, and the part of SocketClient that
 * holds the timeout, buffer sizes and connect and disconnect handlers. Send and receive buffers
 * default to (1 << 10) × 512 = 524288 bytes.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using Google.Protobuf;
using Cysharp.Threading.Tasks;

using Net;

public delegate void ConnectHandler(SocketClient client);

public delegate void DisconnectHandler(SocketClient client);

public delegate void HeartbeatHandler(SocketClient client, long? millisecond);

public delegate void HeartbeatStartHandler(SocketClient client);

public delegate void ReceiveHandler(SocketClient client, Message message);

/// <summary>
///     发送数据包的写入器
/// </summary>
public ref struct WritePacketer
{
    public MemoryStream memoryStream;
    /// <summary>
    /// Holding a Span&lt;byte&gt; requires a ref struct, which cannot be boxed, stored in a class
    /// field or kept across an await.
    /// </summary>
    public Span<byte> span;
    public int sizeHint;
    public int offset;
}

/// <summary>
/// 数据收发
/// </summary>
public partial class SocketClient : IDisposable
{
    /// <summary>
    ///     <para>连接超时时间</para>
    /// </summary>
    public int Timeout;

    /// <summary>
    ///     <para>接收缓存大小</para>
    /// </summary>
    public int RecvBufferSize = (1 << 10) * 512; //512k

    /// <summary>
    ///     <para>发送缓存大小</para>
    /// </summary>
    public int SendBufferSize = (1 << 10) * 512; //512k

    /// <summary>连接时</summary>
    public ConnectHandler OnConnect;

    /// <summary>断开时</summary>
    public DisconnectHandler OnDisconnect;

    private IEncoding encoding;

    /// <summary>
    /// Handlers start as empty lambdas, so they can be invoked without a null check until Dispose
    /// sets them to null.
    /// </summary>
    public SocketClient()
    {
        OnConnect = (client =>
        {
        });
        OnDisconnect = (client =>
        {
        });
        IsConnected = false;
        IsAbort = false;
    }


    public void Dispose()
    {
        OnConnect = null;
        OnDisconnect = null;
        encoding = null;
    }
}
