using System.Text;

/// <summary>A received message body (NetDefine's IData): its bytes, as text or as a protobuf message.</summary>
public class Data : IData
{
    private readonly byte[] m_szBytes;

    public Data(byte[] bytes)
    {
        m_szBytes = bytes ?? System.Array.Empty<byte>();
    }

    public T GetObject<T>() where T : Google.Protobuf.IMessage<T>, new()
    {
        return new Google.Protobuf.MessageParser<T>(() => new T()).ParseFrom(m_szBytes);
    }

    public string GetString() => Encoding.UTF8.GetString(m_szBytes);

    public byte[] GetBytes() => m_szBytes;
}
