using Mirror;
using JalveDex;

public static class TreasureDataSerializer
{
    public static void WriteTreasureData(this NetworkWriter writer, TreasureData item)
    {
        writer.WriteVarInt(item.Id);
        writer.WriteVarInt(item.TypeId);
        writer.WriteVector3(item.m_pPos);
        writer.WriteVector3(item.m_pRot);
        writer.WriteVarInt(item.m_nDiaoLuo);
        // A missing treasure config is sent as -1.
        writer.WriteVarInt(item.m_pDRCPNTreasure == null ? -1 : item.m_pDRCPNTreasure.Id);
        writer.WriteVarInt(item.IsOpen);
    }


    /// <summary>
    /// Reads only Id and TypeId; the remaining written fields are not consumed here.
    /// </summary>
    public static TreasureData ReadTreasureData(this NetworkReader reader)
    {
        TreasureData item = new TreasureData(reader.ReadVarInt(), reader.ReadVarInt());
        
        return item;
    }
}
