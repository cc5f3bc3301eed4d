/*
 * Writes and reads a Dictionary<int,int> over Mirror's network streams, using a count of -1 for
 * null so that an empty dictionary and null stay distinct.
 */
using System.Collections.Generic;
using Mirror;

/// <summary>
/// Dictionary&lt;int,int&gt;: a varint count (-1 for null), then each key and value as varints.
/// </summary>
public static class IntIntDictionarySerializer
{
    public static void WriteDictionary(this NetworkWriter writer, Dictionary<int, int> value)
    {
        writer.WriteVarInt(value == null ? -1 : value.Count);
        if (value == null) return;
        foreach (KeyValuePair<int, int> pair in value)
        {
            writer.WriteVarInt(pair.Key);
            writer.WriteVarInt(pair.Value);
        }
    }

    public static Dictionary<int, int> ReadDictionary(this NetworkReader reader)
    {
        int count = reader.ReadVarInt();
        if (count < 0) return null;
        Dictionary<int, int> value = new Dictionary<int, int>(count);
        for (int i = 0; i < count; i++)
        {
            int key = reader.ReadVarInt();
            // The indexer is used rather than Add, so a key repeated in the stream keeps its last
            // value instead of throwing.
            value[key] = reader.ReadVarInt();
        }
        return value;
    }
}
