/*
 * Wraps the SocketBase singleton as a static network layer: it connects, sends marshalled IVarData
 * messages, dispatches received messages by proto id to registered callbacks and tracks a
 * heartbeat. CheckSocket takes SocketBase.ins on first use and gives it the unmarshal function,
 * the close callback and a 2000 ms heartbeat that sends PCGameHeart. The send time of the first
 * unanswered heartbeat is kept. A PSGameHeart reply turns it into a latency value and raises
 * CHANGE_HEART_TIME, while more than 30 s without a reply closes the socket on the next send or
 * receive. UnmarshalFunc must be set before the first call that reaches CheckSocket, since it is
 * handed over only then.
 */
using System;
using System.Collections.Generic;
using dllstream;
using UnityEngine;

public class SocketMgr
{


    /// <summary>
    /// 是否是调试模式打印包信息
    /// </summary>
    static public bool isDebug = true;

    private static SocketBase socket;

    /// <summary>
    /// socket关闭以后的函数
    /// </summary>
    static System.Action onClosedFunc;

    public static Func<uint, byte[], object> UnmarshalFunc = null;

    public delegate void RecvFunc(uint id, object data);

    /// <summary>
    /// Maps a proto id to its callbacks; AddHandler skips a delegate already in the list, and
    /// RemoveHandler removes only the first match.
    /// </summary>
    static Dictionary<uint, List<RecvFunc>> handler = new Dictionary<uint, List<RecvFunc>>();

    static public void AddHandler(uint id, RecvFunc func)
    {
        if (!handler.ContainsKey(id))
        {
            handler[id] = new List<RecvFunc>();
        }
        var list = handler[id];
        if (!list.Contains(func))
        {
            list.Add(func);
        }
    }

    static public void RemoveHandler(uint id, RecvFunc func)
    {
        if (!handler.ContainsKey(id))
        {
            return;
        }
        var list = handler[id];
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] == func)
            {
                list.RemoveAt(i);
                break;
            }
        }
    }

    static public void RunHandler(uint id, byte[] data, object obj)
    {

        // Messages are dropped while disconnected or once the heartbeat has timed out; the timeout
        // check itself closes the socket.
        if (!IsConnect() || CheckSocketTimeOut())
        { //不存在连接就不接受数据
            return;
        }
        // Heartbeat replies only update latency and never reach registered handlers.
        if (id == (uint)proto.ProtoId.PSGameHeart)
        {            
            CalaHeart();
            return;
        }

        if (obj == null)
        {
            Loger.Info("Recv Proto Error << ProtoId:" + id);
            return;
        }

        if (isDebug)
        {
            // An empty NetDebugIds list logs every id; otherwise only the listed ids are logged.
            if (WorldMgr.NetDebugIds.Count == 0 || WorldMgr.NetDebugIds.Contains(id))
            {
                Loger.Info("Recv << " + obj.ToString());
            }
        }

        if (!handler.ContainsKey(id))
        {
            return;
        }
        var list = handler[id];
        // Handlers run in the order they were added.
        for (int i = 0; i < list.Count; i++)
        {
            list[i](id, obj);
        }
    }

    /// <summary>
    /// 心跳发送的时间
    /// </summary>
    private static float heartStartTime = 0;
    private static int heartDelayTime = 0;

    /// <returns>返回true则网络错误</returns>
    public static bool CheckSocketTimeOut()
    {
        // Example: a heartbeat sent at 100.0 s with no reply by 130.001 s gives 30001 ms, over the
        // 30000 limit, so the socket closes with isInvokeCloseFunc true and true is returned.
        if (heartStartTime != 0 && (int)((Time.realtimeSinceStartup - heartStartTime) * 1000) > 30000)
        { //等待心跳超时，关闭
            Loger.Error("等待心跳超时，自动关闭连接");
            Close(true);
            return true;
        }
        return false;
    }

    /// <summary>
    /// 检查socket，实例化基础功能
    /// </summary>
    static private void CheckSocket()
    {
        if (socket == null)
        {
            socket = SocketBase.ins;            
            socket.SetUnmarshalFunc(UnmarshalFunc);
            socket.SetClosedFunc(OnClosed);
            socket.SetHeartCallBack(2000, OnHeart);
        }
    }

    private static void OnHeart()
    {
        SocketMgr.Send(new proto.PCGameHeart());
        // Only the first heartbeat not yet answered sets the start time, so the latency and the
        // timeout are measured from that send.
        if (SocketMgr.heartStartTime == 0)
        {
            SocketMgr.heartStartTime = Time.realtimeSinceStartup;
        }
    }

    private static void CalaHeart()
    {
        if (heartStartTime == 0) { return; }
        // Example: sent at 10.0 s and answered at 10.25 s gives 250 ms; resetting the start time
        // clears the timeout and lets the next heartbeat begin a new measurement.
        SocketMgr.heartDelayTime = (int)((Time.realtimeSinceStartup - heartStartTime) * 1000);
        heartStartTime = 0;
        EventMgr.ins.Dispatch(GEvent.CHANGE_HEART_TIME);
    }

    public static int GetHeartDelayTime()
    {
        return heartDelayTime;
    }

    /// <summary>
    /// 关闭网络
    /// </summary>
    /// <param name="isInvokeCloseFunc">是否是执行关闭回调</param>
    static public void Close(bool isInvokeCloseFunc)
    {
        CheckSocket();
        socket.Close(isInvokeCloseFunc);
    }

    /// <summary>
    /// 链接
    /// </summary>
    /// <returns>返回都是同步，不用判断Connect之后是否为true</returns>
    static public bool Connect(System.Action<bool> onConnected)
    {        
        // Uses the fixed default host and port with no timeout argument.
        return Connect("server.example", 8001, onConnected);
    }

    static public bool Connect(string ip, int port, System.Action<bool> onConnected, int timeOut = 0)
    {
        CheckSocket();
        if (socket.Connect(ip, port, onConnected, timeOut))
        {
            Loger.Info("Socket Connect --- ip:" + ip + " port:" + port);
            // A fresh connection clears any pending heartbeat time, so the 30 s timeout cannot
            // fire from an earlier connection.
            heartStartTime = 0;
            return true;
        }
        return false;
    }

    static public bool IsConnect()
    {
        CheckSocket();
        return socket.IsConnect();
    }

    static public void Send(IVarData data)
    {
        // A timed-out heartbeat closes the socket here and the message is not sent.
        if (CheckSocketTimeOut()) { return; }
        // socket is tested directly rather than through CheckSocket, so Send before any Connect,
        // IsConnect or Close call does nothing.
        if (socket == null || !socket.IsConnect())
        {
            if (isDebug)
            {
                Loger.Info("网络已经被关闭");
            }
            return;
        }
        if (isDebug)
        {
            if (WorldMgr.NetDebugIds.Count == 0 || WorldMgr.NetDebugIds.Contains(data.GetId()))
            {
                Loger.Info("Send >>  = >" + data.ToString());
            }
        }
        // Each message is marshalled into a new VarData buffer and sent with its id.
        socket.Send(data.GetId(), data.Marshal(VarData.Create()).GetBuf());
    }

    static public void SetClosedFunc(System.Action closedFunc)
    {
        onClosedFunc = closedFunc;
    }

    /// <summary>
    /// Registered as SocketBase's close callback in CheckSocket; forwards to the function set by
    /// SetClosedFunc when there is one.
    /// </summary>
    static public void OnClosed()
    {
        if (onClosedFunc != null)
        {
            onClosedFunc();
        }
    }
}
