/*
 * Extension methods that write and read a MonsterShowItemData on a Mirror network stream; the read
 * must follow the write's order: presence flag, monster id, position, yaw.
 */
using Mirror;

public static class MonsterShowItemDataSerializer
{
    /// <summary>
    /// A leading bool marks presence, so a null SyncVar survives the round trip.
    /// </summary>
    public static void WriteMonsterShowItemData(this NetworkWriter writer, MonsterShowItemData data)
    {
        writer.WriteBool(data != null);
        if (data == null) return;
        writer.WriteVarInt(data.m_nMonsterID);
        writer.WriteVector3(data.m_pPos);
        writer.WriteVarInt(data.m_nRot);
    }

    public static MonsterShowItemData ReadMonsterShowItemData(this NetworkReader reader)
    {
        // A false flag means the writer sent null, and no fields follow it.
        if (!reader.ReadBool()) return null;
        return new MonsterShowItemData
        {
            m_nMonsterID = reader.ReadVarInt(),
            m_pPos = reader.ReadVector3(),
            m_nRot = reader.ReadVarInt()
        };
    }
}
