using Mirror;
using UnityEngine;

/// <summary>
/// NetworkPos 的网络二进制序列化扩展
/// </summary>
public static class NetworkPosSerializer
{
    /// <summary>
    /// 序列化 NetworkPos 到 NetworkWriter
    /// </summary>
    /// <param name="writer">NetworkWriter</param>
    /// <param name="pos">要序列化的位置数据</param>
    public static void WriteNetworkPos(this NetworkWriter writer, NetworkPos pos)
    {
        // 写入向量 - 使用 Mirror 原生方法
        writer.WriteVector3(pos.m_vec);
        
        // 写入数据类型（非server，只有0）
        byte dataType = 0;
        // This writer always sends a data type of 0, so the reader never reads the extra varint
        // for positions written here.
        writer.WriteByte(dataType);        
    }

    /// <summary>
    /// 从 NetworkReader 反序列化 NetworkPos
    /// </summary>
    /// <param name="reader">NetworkReader</param>
    /// <returns>反序列化后的 NetworkPos</returns>
    public static NetworkPos ReadNetworkPos(this NetworkReader reader)
    {
        // 读取向量 - 使用 Mirror 原生方法
        Vector3 vec = reader.ReadVector3();
        
        // 读取数据类型
        byte dataType = reader.ReadByte();
        
        // 根据数据类型读取额外数据
        int extraData = 0;
        // A non-zero type means a varint follows, which is added as an upward offset. For example,
        // type 1 with extra 3 turns (5, 2, 7) into (5, 5, 7).
        if (dataType > 0)
        {
            extraData = reader.ReadVarInt();
        }
        
        // 添加偏移
        return new NetworkPos(vec + Vector3.up * extraData);
    }
}
