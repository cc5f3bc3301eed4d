/*
 * Serializes an optional TempAttrData: a leading bool marks presence, followed by the attribute
 * list and then the state array, both of ints.
 */
using Mirror;
using JalveDex;

public static class TempAttrDataSerializer
{
    public static void WriteTempAttrData(this NetworkWriter writer, TempAttrData data)
    {
        if (data == null)
        {
            writer.WriteBool(false);
            return;
        }
        writer.WriteBool(true);
        writer.WriteList(data.m_szAttr);
        writer.WriteArray(data.m_szState);
    }

    public static TempAttrData ReadTempAttrData(this NetworkReader reader)
    {
        bool isData = reader.ReadBool();
        // A false flag means nothing else was written for this value, so returning here keeps the
        // reader aligned with the stream.
        if(!isData) return null;
        
        TempAttrData attrData = new TempAttrData
        {
            m_szAttr = reader.ReadList<int>(),
            m_szState = reader.ReadArray<int>()
        };
        return attrData;
    }
}
