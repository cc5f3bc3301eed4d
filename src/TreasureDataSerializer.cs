/*
 * Writes a TreasureData as ids, position, rotation and counters, sending the treasure config only
 * by its id and resolving it from DRCPNTreasure.m_szDict on read.
 */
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
        writer.WriteVarInt(item.m_pDRCPNTreasure == null ? -1 : item.m_pDRCPNTreasure.Id);
        writer.WriteVarInt(item.IsOpen);
    }


    /// <summary>
    /// Reads the fields in the writer's order; the config id is looked up again (-1 leaves it null).
    /// </summary>
    public static TreasureData ReadTreasureData(this NetworkReader reader)
    {
        // C# evaluates arguments left to right, so the first varint (written as Id) becomes the
        // constructor's first argument and TypeId its second.
        TreasureData item = new TreasureData(reader.ReadVarInt(), reader.ReadVarInt());
        item.m_pPos = reader.ReadVector3();
        item.m_pRot = reader.ReadVector3();
        item.m_nDiaoLuo = reader.ReadVarInt();
        DRCPNTreasure.m_szDict.TryGetValue(reader.ReadVarInt(), out item.m_pDRCPNTreasure);
        item.IsOpen = reader.ReadVarInt();
        return item;
    }
}
