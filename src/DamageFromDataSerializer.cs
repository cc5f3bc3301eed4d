/*
 * Mirror writer and reader extensions that send a DamageFromData as a presence flag, then its
 * damage type, id and source unique id, read back in that same order.
 */
using Mirror;

public static class DamageFromDataSerializer
{
    /// <summary>
    /// A leading bool marks presence; the reader returns null when it is false.
    /// </summary>
    public static void WriteDamageFromData(this NetworkWriter writer, DamageFromData data)
    {
        writer.WriteBool(data != null);
        if (data == null) return;
        // The enum goes as its int value and is cast back to DamageFromType on read.
        writer.WriteVarInt((int)data.m_nDamageType);
        writer.WriteVarInt(data.m_nID);
        writer.WriteVarInt(data.sourceUniqueID);
    }

    public static DamageFromData ReadDamageFromData(this NetworkReader reader)
    {
        if (!reader.ReadBool()) return null;
        return new DamageFromData
        {
            m_nDamageType = (DamageFromType)reader.ReadVarInt(),
            m_nID = reader.ReadVarInt(),
            sourceUniqueID = reader.ReadVarInt()
        };
    }
}
