/*
 * Serializes a WordEntryData as scalar fields followed by a counted list of discard-effect
 * triples, and rebuilds it with no owning Character.
 */
using Mirror;
using RougeSkill;

public static class WordEntryDataSerializer
{
    public static void WriteWordEntryData(this NetworkWriter writer, WordEntryData data)
    {
        writer.WriteVarInt(data.m_nWordEntryId);
        writer.WriteVarInt(data.m_nEffectiveNum);
        writer.WriteBool(data.m_bIsConsumed);
        writer.WriteVarInt(data.m_nBaseRepeatCount);
        writer.WriteVarInt(data.m_nCurRepeatCount);
        writer.WriteVarInt(data.m_nReservedNum);
        writer.WriteVarInt(data.m_nliupaiId);
        writer.WriteVarInt(data.m_nScoreValue);
        writer.WriteBool(data.m_bFromDiscardDrop);
        // A null list is sent as count 0, which the reader handles the same way as an empty list.
        int discardEntryCount = data.m_szDiscardRuntimeComEffData?.Count ?? 0;
        writer.WriteVarInt(discardEntryCount);
        for (int i = 0; i < discardEntryCount; i++)
        {
            int[] runtimeData = data.m_szDiscardRuntimeComEffData[i];
            // Each entry always becomes exactly three varints. Missing or null slots are padded
            // with 0, so [7] is sent as 7, 0, 0, and an entry with more than three values loses
            // the rest.
            writer.WriteVarInt(runtimeData != null && runtimeData.Length > 0 ? runtimeData[0] : 0);
            writer.WriteVarInt(runtimeData != null && runtimeData.Length > 1 ? runtimeData[1] : 0);
            writer.WriteVarInt(runtimeData != null && runtimeData.Length > 2 ? runtimeData[2] : 0);
        }
    }

    public static WordEntryData ReadWordEntryData(this NetworkReader reader)
    {
        // The entry id is the first constructor argument; the owner Character is passed as null.
        WordEntryData data = new(reader.ReadVarInt(), (JalveDex.Character)null);
        data.m_nEffectiveNum = reader.ReadVarInt();
        data.m_bIsConsumed = reader.ReadBool();
        data.m_nBaseRepeatCount = reader.ReadVarInt();
        data.m_nCurRepeatCount = reader.ReadVarInt();
        data.m_nReservedNum = reader.ReadVarInt();
        data.m_nliupaiId = reader.ReadVarInt();
        data.m_nScoreValue = reader.ReadVarInt();
        data.m_bFromDiscardDrop = reader.ReadBool();
        int discardEntryCount = reader.ReadVarInt();
        // Cleared first so the list holds exactly the discardEntryCount triples read below.
        data.ClearDiscardRuntimeComEffData();
        for (int i = 0; i < discardEntryCount; i++)
        {
            data.AddDiscardRuntimeComEffData(
                reader.ReadVarInt(),
                reader.ReadVarInt(),
                reader.ReadVarInt()
            );
        }

        return data;
    }
}
