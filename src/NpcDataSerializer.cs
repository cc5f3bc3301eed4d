/*
 * Converts NpcData to and from Mirror's byte stream as a fixed sequence of twelve fields, and
 * rebuilds its creation data when reading. WriteNpcData and ReadNpcData must keep exactly the same
 * field order and encodings, because nothing in the stream names a field or marks where it ends.
 */
using Mirror;
using UnityEngine;
using JalveDex;

/// <summary>
/// ЕНЫС NpcData Дј NpcCreateData ЕФЭјТчЖўНјжЦађСадЉУБЫљгг
/// </summary>
public static class NpcDataSerializer
{
    /// <summary>
    /// ађСад NpcData ЕННЮжЦађСадЉЦї
    /// </summary>
    /// <param name="writer">ЭјТчИЈжњЦї</param>
    /// <param name="item">NpcData</param>
    public static void WriteNpcData(this NetworkWriter writer, NpcData item)
    {
        writer.WriteVarInt(item.Id);
        writer.WriteVarInt(item.TypeId);
        writer.WriteVector3(item.Position);
        writer.WriteQuaternion(item.Rotation);
        writer.WriteVector3(item.Scale);
        // Precondition: m_pNpcCreateData must be non-null. Its four fields sit in the middle of
        // the record, between Scale and m_nNpcBornId.
        writer.WriteVarInt((int)item.m_pNpcCreateData.m_eNpcCreateType);
        writer.WriteVector3(item.m_pNpcCreateData.m_pPos);
        writer.WriteVarInt(item.m_pNpcCreateData.m_nRot);
        writer.WriteVarInt(item.m_pNpcCreateData.m_nSvrValue);
        writer.WriteVarInt(item.m_nNpcBornId);
        writer.WriteVarInt(item.m_nNpcInfoId);
        writer.WriteVarInt(item.nNpcUniqueId);
    }

    /// <summary>
    /// РДШЁађСаЛЏЪ§ОнЕННтЮіКѓЕФ NpcData
    /// </summary>
    /// <param name="reader">ЭјТчЖСШЁЦї</param>
    /// <returns>БЛНтЮіКѓЕФ NpcData</returns>
    public static NpcData ReadNpcData(this NetworkReader reader)
    {
        int id = reader.ReadVarInt();
        int typeId = reader.ReadVarInt();
        
        // Object initializer members are evaluated in textual order, so Position, Rotation and
        // Scale are read in the order they were written.
        NpcData item = new NpcData(id, typeId)
        {
            Position = reader.ReadVector3(),
            Rotation = reader.ReadQuaternion(),
            Scale = reader.ReadVector3()
        };

        NpcCreateData npcCreateData = new NpcCreateData
        {
            m_eNpcCreateType = (NpcCreateType)reader.ReadVarInt(),
            m_pPos = reader.ReadVector3(),
            m_nRot = reader.ReadVarInt(),
            m_nSvrValue = reader.ReadVarInt()
        };
        
        item.m_nNpcBornId = reader.ReadVarInt();
        item.m_nNpcInfoId = reader.ReadVarInt();
        item.nNpcUniqueId = reader.ReadVarInt();
        
        // The creation data is passed through SetNpcDataInfo together with the born and info ids;
        // it is not assigned to the field the writer read it from.
        item.SetNpcDataInfo(item.m_nNpcBornId, item.m_nNpcInfoId, npcCreateData);
        
        return item;
    }
}
