/*
 * Extension methods for Mirror's NetworkWriter and NetworkReader that carry HurtDataForShow. The
 * layout is a presence bool, two varint ids, four flags, the attack type as a varint, then the
 * crit value.
 */
using JalveDex;
using Mirror;

public static class HurtDataForShowSerializer
{
    /// <summary>
    /// A leading bool marks presence; the reader returns null when it is false.
    /// </summary>
    public static void WriteHurtDataForShow(this NetworkWriter writer, HurtDataForShow data)
    {
        writer.WriteBool(data != null);
        if (data == null) return;
        writer.WriteVarInt(data.m_nBulletID);
        writer.WriteVarInt(data.m_nBuffID);
        writer.WriteBool(data.m_bHitHead);
        writer.WriteBool(data.m_bIsMiss);
        writer.WriteBool(data.m_bIsSpecial);
        writer.WriteBool(data.m_bIsInvincible);
        // The enum travels as its int value and is cast back to DamageType on read.
        writer.WriteVarInt((int)data.m_nAttackType);
        writer.WriteVarInt(data.m_nCrit);
    }

    public static HurtDataForShow ReadHurtDataForShow(this NetworkReader reader)
    {
        if (!reader.ReadBool()) return null;
        // Fields are read in the order they are written, so adding a field means changing both
        // methods in step.
        return new HurtDataForShow
        {
            m_nBulletID = reader.ReadVarInt(),
            m_nBuffID = reader.ReadVarInt(),
            m_bHitHead = reader.ReadBool(),
            m_bIsMiss = reader.ReadBool(),
            m_bIsSpecial = reader.ReadBool(),
            m_bIsInvincible = reader.ReadBool(),
            m_nAttackType = (DamageType)reader.ReadVarInt(),
            m_nCrit = reader.ReadVarInt()
        };
    }
}
