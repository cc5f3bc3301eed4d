using Mirror;

public static class BobmParamSerializer
{
    /// <summary>
    /// A leading bool marks presence. The skill reference stays on the server: the source id and damage type go
    /// out already resolved (GetSourceUniqueId / GetSourceDamageType), so they read back the same on the client.
    /// </summary>
    public static void WriteBombParam(this NetworkWriter writer, BobmParam data)
    {
        writer.WriteBool(data != null);
        if (data == null) return;
        writer.WriteBool(data.m_bCanHeadshots);
        writer.WriteVarInt(data.m_nHitRatio);
        writer.WriteVarInt(data.m_nHurtAdd);
        writer.WriteFloat(data.m_fRangeModifier);
        writer.WriteVarInt(data.m_nTagAttr_Type);
        writer.WriteVarInt(data.m_nTagAttr_Value);
        writer.WriteBool(data.m_directHit);
        writer.WriteBool(data.projectileInfo != null);
        if (data.projectileInfo != null) writer.WriteProjectileInfo(data.projectileInfo);
        writer.WriteVarInt(data.GetSourceUniqueId());
        writer.WriteVarInt((int)data.GetSourceDamageType());
    }

    public static BobmParam ReadBombParam(this NetworkReader reader)
    {
        if (!reader.ReadBool()) return null;
        BobmParam data = new BobmParam
        {
            m_bCanHeadshots = reader.ReadBool(),
            m_nHitRatio = reader.ReadVarInt(),
            m_nHurtAdd = reader.ReadVarInt(),
            m_fRangeModifier = reader.ReadFloat(),
            m_nTagAttr_Type = reader.ReadVarInt(),
            m_nTagAttr_Value = reader.ReadVarInt(),
            m_directHit = reader.ReadBool()
        };
        if (reader.ReadBool()) data.projectileInfo = reader.ReadProjectileInfo();
        data.sourceUniqueId = reader.ReadVarInt();
        data.sourceDamageType = (DamageFromType)reader.ReadVarInt();
        return data;
    }
}
