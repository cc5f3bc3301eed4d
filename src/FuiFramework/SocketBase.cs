/*
 * Connect opens the link on the calling thread, then starts a background reader thread and
 * subscribes Update to the frame event. The reader thread and the frame side share only the recv
 * queue and the closed flag. Update drains queued packets on the main thread, decodes each with
 * the unmarshal callback and dispatches it, then either tears the link down or sends a heartbeat
 * when one is due. Close unsubscribes Update and drops the client. Connect calls Close(false)
 * first, so a reconnect never fires the closed callback for the old link.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

/// <summary>
/// The TCP link to the game server. A packet is [int32 length of the rest][uint32 id][data],
/// little endian. Packets are read on a thread and handed to SocketMgr.RunHandler on the frame
/// update, where the heartbeat callback also runs at its interval.
/// </summary>
public class SocketBase
{
    /// <summary>
    /// The single shared link used across the game.
    /// </summary>
    public static SocketBase ins = new SocketBase();

    /// <summary>
    /// Turns a packet id and its payload into a decoded object; while unset, handlers receive null.
    /// </summary>
    Func<uint, byte[], object> unmarshalFunc;
    Action closedFunc;
    Action heartFunc;
    /// <summary>
    /// The interval in milliseconds, compared with elapsed Time.time seconds times 1000. For
    /// example, with heartMs 3000 and lastHeart 10.0, the beat fires once Time.time reaches 13.0.
    /// </summary>
    int heartMs;
    float lastHeart;
    TcpClient client;
    NetworkStream stream;
    /// <summary>
    /// The only data passed from the reader thread to the main thread; the concurrent queue lets
    /// both sides use it without a lock.
    /// </summary>
    readonly ConcurrentQueue<Tuple<uint, byte[]>> recv = new ConcurrentQueue<Tuple<uint, byte[]>>();
    /// <summary>
    /// Volatile, so a flag set by the reader thread or by Send is seen by Update, and one set by
    /// Close is seen by the reader loop.
    /// </summary>
    volatile bool closed;

    public void SetUnmarshalFunc(Func<uint, byte[], object> func) { unmarshalFunc = func; }
    public void SetClosedFunc(Action func) { closedFunc = func; }

    public void SetHeartCallBack(int ms, Action func)
    {
        heartMs = ms;
        heartFunc = func;
    }

    public bool Connect(string ip, int port, Action<bool> onConnected, int timeOut)
    {
        Close(false);
        try
        {
            client = new TcpClient();
            // Blocks the caller for up to timeOut ms, or 5000 when timeOut is zero or negative; a
            // refused connection surfaces from Wait as an exception and lands in the same catch as
            // the timeout.
            if (!client.ConnectAsync(ip, port).Wait(timeOut > 0 ? timeOut : 5000))
            {
                throw new TimeoutException();
            }
            stream = client.GetStream();
        }
        catch (Exception ex)
        {
            Loger.Error("Socket connect fail " + ip + ":" + port + " " + ex.Message);
            client = null;
            onConnected?.Invoke(false);
            return false;
        }
        // Must be reset before the thread starts, because closing an earlier link left it true and
        // the loop would exit at once.
        closed = false;
        // The stream is passed in, so the thread keeps reading this link's stream; as a background
        // thread it does not keep the process alive.
        new Thread(ReadLoop) { IsBackground = true }.Start(stream);
        EventMgr.ins.AddListener(GEvent.UPDATE, Update);
        lastHeart = Time.time;
        onConnected?.Invoke(true);
        return true;
    }

    void ReadLoop(object o)
    {
        var reader = new BinaryReader((NetworkStream)o);
        try
        {
            while (!closed)
            {
                // The length counts the id plus the data, so a length of 10 means a 4-byte id and
                // 6 bytes of data.
                int len = reader.ReadInt32();
                uint id = reader.ReadUInt32();
                recv.Enqueue(Tuple.Create(id, reader.ReadBytes(len - 4)));
            }
        }
        catch (Exception)
        {
            // Any read failure, including the peer or Close shutting the socket, ends the thread;
            // the teardown happens later in Update on the main thread.
            closed = true;
        }
    }

    void Update()
    {
        // Packets are drained before the closed check, so those that arrived before the link
        // dropped are still dispatched.
        while (recv.TryDequeue(out var packet))
        {
            object obj = unmarshalFunc != null ? unmarshalFunc(packet.Item1, packet.Item2) : null;
            SocketMgr.RunHandler(packet.Item1, packet.Item2, obj);
        }
        if (client == null) return;
        if (closed)
        {
            Close(true);
            return;
        }
        // Time.time counts seconds and heartMs counts milliseconds, hence the factor of 1000.
        if (heartFunc != null && (Time.time - lastHeart) * 1000 >= heartMs)
        {
            lastHeart = Time.time;
            heartFunc();
        }
    }

    public bool IsConnect()
    {
        return client != null && !closed;
    }

    public void Send(uint id, byte[] data)
    {
        // An 8-byte header goes before the data; 6 bytes of data give a 14-byte buffer with 10 in
        // the length field.
        var buf = new byte[8 + data.Length];
        BitConverter.TryWriteBytes(new Span<byte>(buf, 0, 4), 4 + data.Length);
        BitConverter.TryWriteBytes(new Span<byte>(buf, 4, 4), id);
        Array.Copy(data, 0, buf, 8, data.Length);
        try
        {
            stream.Write(buf, 0, buf.Length);
        }
        catch (Exception)
        {
            // A failed write only flags the link; Close and the closed callback follow on the next
            // Update.
            closed = true;
        }
    }

    public void Close(bool isInvokeCloseFunc)
    {
        // Repeated calls, or a call before any connect, do nothing, so closedFunc fires at most
        // once per link.
        if (client == null) return;
        closed = true;
        EventMgr.ins.RemoveListener(GEvent.UPDATE, Update);
        client.Close();
        client = null;
        if (isInvokeCloseFunc) closedFunc?.Invoke();
    }
}
