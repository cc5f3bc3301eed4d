using System.Collections.Generic;
using Google.Protobuf;

/// <summary>
/// The game's messages to the lobby server (route, message id, body). The battle server keeps no
/// lobby connection, so the messages wait in Outbox for whatever relays them.
/// </summary>
public class NetWorkMgr
{
    public static NetWorkMgr Instance { get; } = new NetWorkMgr();

    public readonly Queue<(string route, int msgId, IMessage body)> Outbox = new Queue<(string, int, IMessage)>();

    public void SendMsgToSvr<T>(T route, T msgId, IMessage body) where T : System.Enum
    {
        Outbox.Enqueue((route.ToString(), System.Convert.ToInt32(msgId), body));
    }
}
