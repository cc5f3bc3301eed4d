/*
 * Converts DamageInfo_C to and from Mirror's network bytes through extension methods, which Mirror
 * picks up as the writer and reader for that type. The reader consumes fields in exactly the order
 * the writer produced them, so both methods list the same fields in the same sequence.
 */
using JalveDex;
using Mirror;

public static class DamageInfo_CSerializer
{
    /// <summary>
    /// A leading bool marks presence; the nested show and source data carry their own presence flags.
    /// </summary>
    public static void WriteDamageInfo_C(this NetworkWriter writer, DamageInfo_C data)
    {
        // A null value goes out as a single false bool and nothing else, and the reader returns
        // null on it.
        writer.WriteBool(data != null);
        if (data == null) return;
        writer.WriteVarLong(data.armor);
        writer.WriteVarInt(data.attack_value);
        writer.WriteFloat(data.CD);
        writer.WriteVarInt(data.crit);
        writer.WriteVarLong(data.damage);
        // Enums travel as their int value in a variable-length int and are cast back on read, so
        // renumbering DamageShowType or DamagePart changes what the other end decodes unless both
        // ends are rebuilt.
        writer.WriteVarInt((int)data.damageShowType);
        writer.WriteVector3(data.hitPoint);
        writer.WriteVarInt(data.m_nHurtBoxHitType);
        writer.WriteVarInt(data.m_nDamageTextId);
        // Nested objects go through their own serializers, each with its own presence flag, so a
        // null here costs one byte.
        writer.WriteHurtDataForShow(data.hurtDataForShow);
        writer.WriteFloat(data.liangqiangValue);
        writer.WriteBool(data.m_bIsReal);
        writer.WriteVarInt(data.m_nHitCount);
        writer.WriteVarInt(data.m_nShowHurtUI);
        writer.WriteVector3(data.m_pDamageCenterPos);
        writer.WriteVarLong(data.nShowArmorDamage);
        writer.WriteVarLong(data.nShowHpDamage);
        writer.WriteVarLong(data.nSubArmor);
        writer.WriteVarLong(data.nSubHP);
        writer.WriteVarInt((int)data.part);
        writer.WriteDamageFromData(data.pFromData);
        writer.WriteVarLong(data.nMaxDamage);
    }

    /// <summary>
    /// A field added to the writer must go in at the same position here, or every later field is
    /// read from the wrong bytes.
    /// </summary>
    public static DamageInfo_C ReadDamageInfo_C(this NetworkReader reader)
    {
        if (!reader.ReadBool()) return null;
        return new DamageInfo_C
        {
            armor = reader.ReadVarLong(),
            attack_value = reader.ReadVarInt(),
            CD = reader.ReadFloat(),
            crit = reader.ReadVarInt(),
            damage = reader.ReadVarLong(),
            damageShowType = (DamageShowType)reader.ReadVarInt(),
            hitPoint = reader.ReadVector3(),
            m_nHurtBoxHitType = reader.ReadVarInt(),
            m_nDamageTextId = reader.ReadVarInt(),
            hurtDataForShow = reader.ReadHurtDataForShow(),
            liangqiangValue = reader.ReadFloat(),
            m_bIsReal = reader.ReadBool(),
            m_nHitCount = reader.ReadVarInt(),
            m_nShowHurtUI = reader.ReadVarInt(),
            m_pDamageCenterPos = reader.ReadVector3(),
            nShowArmorDamage = reader.ReadVarLong(),
            nShowHpDamage = reader.ReadVarLong(),
            nSubArmor = reader.ReadVarLong(),
            nSubHP = reader.ReadVarLong(),
            part = (DamagePart)reader.ReadVarInt(),
            pFromData = reader.ReadDamageFromData(),
            nMaxDamage = reader.ReadVarLong()
        };
    }
}
