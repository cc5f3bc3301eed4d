using Mirror;
using JalveDex;

public static class BombDataSerializer
{
    /// <summary>
    /// A leading bool marks presence; then the bomb id, source, centre, radius, hit flags and the bomb parameters.
    /// The owner stays on the server; the bomb config is looked up by id on both ends.
    /// </summary>
    public static void WriteBombData(this NetworkWriter writer, BobmData data)
    {
        writer.WriteBool(data != null);
        if (data == null) return;
        writer.WriteVarInt(data.m_nID);
        writer.WriteVarInt(data.sourceUniqueID);
        writer.WriteVector3(data.m_v3);
        writer.WriteFloat(data.m_nJuli);
        writer.WriteBool(data.m_directHit);
        writer.WriteVarInt(data.m_pnBombCount);
        writer.WriteBombParam(data.m_pBobmParam);
    }

    public static BobmData ReadBombData(this NetworkReader reader)
    {
        if (!reader.ReadBool()) return null;
        int id = reader.ReadVarInt();
        int sourceUniqueID = reader.ReadVarInt();
        BobmData data = new BobmData(id, null, reader.ReadVector3(), null, null, null)
        {
            sourceUniqueID = sourceUniqueID,
            m_nJuli = reader.ReadFloat(),
            m_directHit = reader.ReadBool(),
            m_pnBombCount = reader.ReadVarInt(),
            m_pBobmParam = reader.ReadBombParam()
        };
        DRCPNBomb.m_szDict.TryGetValue(id, out data.dRCPNExplodeData);
        return data;
    }
}
