/*
 * Declares network enums, delegates, data and encoding interfaces, and the Mirror messages for
 * creating a hero or a treasure.
 */
using UnityEngine;

/// <summary>
/// ByteOrder is the order parameter of the Extension_Buffer readers, which default to LittleEndian
/// (0).
/// </summary>
public enum ByteOrder : byte
{
    LittleEndian = 0,
    BigEndian = 1,
}

public enum PacketType : byte
{
    Undefined = 0,
    ClientToServer = 1,
    ServerToClient = 2,
}

public enum LoadType
{
    Undefined = 0,
    Text = 1,
    Bytes = 2,
    Json = 3,
}

public enum ReLinkServerType
{
    Hall = 0,
    Game = 1,
}

public delegate void LogOut(bool bSucc);

public interface IData
{
    /// <summary>
    /// GetObject is constrained to protobuf messages that have a parameterless constructor.
    /// </summary>
    T GetObject<T>() where T : Google.Protobuf.IMessage<T>, new();
    string GetString();
    byte[] GetBytes();
}

public interface IEncoding
{
    byte[] Encode(Google.Protobuf.IMessage message);
    Data Decode(byte[] buff);
}

public struct MsgData
{
    public int MsgID;
    public int NetID;
    public System.Collections.ArrayList NetMsg;
}

public struct CreateHeroMessage : Mirror.NetworkMessage
{
    public int heroId;
}

public struct CreateTreasureMessage : Mirror.NetworkMessage
{
    public int id;
    public Vector3 position;
    public Vector3 rotation;
    public int nDiaoLuo;
}
