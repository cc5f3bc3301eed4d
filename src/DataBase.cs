/*
 * Wraps the EventMgr singleton and the static SocketMgr in instance methods: the event calls
 * forward key and payload unchanged, NetAddHandler casts the proto id enum to uint before
 * registering, and NetSend passes the message to SocketMgr.Send.
 */
using DG.Tweening;
using dllstream;
using proto;

public class DataBase
{
    public void Dispatch(string key)
    {
        EventMgr.ins.Dispatch(key);
    }

    public void Dispatch(string key, EventData data)
    {
        EventMgr.ins.Dispatch(key, data);
    }

    public void DispatchFloat(string key, float data)
    {
        EventMgr.ins.DispatchFloat(key, data);
    }

    public void DispatchInt(string key, int data)
    {
        EventMgr.ins.DispatchInt(key, data);
    }

    public void DispatchObj(string key, object data)
    {
        EventMgr.ins.DispatchObj(key, data);
    }

    public void DispatchStr(string key, string data)
    {
        EventMgr.ins.DispatchStr(key, data);
    }

    public void NetAddHandler(ProtoId id, SocketMgr.RecvFunc func)
    {
        SocketMgr.AddHandler((uint)id, func);
    }

    public void NetSend(IVarData value)
    {
        SocketMgr.Send(value);
    }
}
