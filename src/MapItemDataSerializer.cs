/*
 * Mirror writer and reader extensions that carry a MapItemData over the network, null included.
 * The reader has to consume the fields in the same order the writer emits them.
 */
using Mirror;
using JalveDex;

public static class MapItemDataSerializer
{
    /// <summary>
    /// A leading bool marks presence; then the entity id, type and transform, then the drop and item ids.
    /// </summary>
    public static void WriteMapItemData(this NetworkWriter writer, MapItemData data)
    {
        // The flag is written even for null, so the reader can tell that no record follows.
        // Nothing else is written in that case.
        writer.WriteBool(data != null);
        if (data == null) return;
        writer.WriteVarInt(data.Id);
        writer.WriteVarInt(data.TypeId);
        writer.WriteVector3(data.Position);
        writer.WriteQuaternion(data.Rotation);
        writer.WriteVector3(data.Scale);
        writer.WriteVarInt(data.m_nDropId);
        writer.WriteVarInt(data.m_nItemId);
        writer.WriteVarInt(data.m_nDropItemID);
    }

    public static MapItemData ReadMapItemData(this NetworkReader reader)
    {
        if (!reader.ReadBool()) return null;
        // C# evaluates the constructor arguments left to right and then runs the initializer. So
        // the reads follow the write order: id, type, position, rotation, scale, the drop id as
        // the sixth value, then item id and drop item id.
        MapItemData data = new MapItemData(reader.ReadVarInt(), reader.ReadVarInt(), reader.ReadVector3(), reader.ReadQuaternion(), reader.ReadVector3(), reader.ReadVarInt())
        {
            m_nItemId = reader.ReadVarInt(),
            m_nDropItemID = reader.ReadVarInt()
        };
        return data;
    }
}
