/*
 * Mirror extensions that send a drop item across the network and rebuild it as the matching
 * subclass on the other end. The writer puts the common fields in a fixed order, and ReadItem must
 * read them in exactly that order. A field added on one side must be added on the other at the
 * same place.
 */
using Mirror;
using JalveDex;

public static class DropItemDataSerializer
{
    /// <summary>
    /// A leading bool marks presence, then the drop type, so the reader builds the same subclass; the subclass's
    /// own data goes last as its save text (SaveDetail / LoadDetail).
    /// </summary>
    public static void WriteDropItemData(this NetworkWriter writer, DropItemData item)
    {
        writer.WriteBool(item != null);
        if (item == null) return;
        writer.WriteVarInt((int)item.nType);
        // m_uid goes as an unsigned varint, matching ReadVarUInt on the reader side.
        writer.WriteVarUInt(item.m_uid);
        writer.WriteVarInt(item.m_nDropId);
        writer.WriteVarInt(item.m_nItemId);
        writer.WriteVarInt(item.m_nItemNum);
        writer.WriteVector3(item.m_pCreatePos);
        writer.WriteVector3(item.m_pMovePos);
        writer.WriteVarInt(item.m_nRot);
        writer.WriteVarInt(item.nPickParam);
        writer.WriteBool(item.m_bIsNew);
        writer.WriteBool(item.m_bShowParabola);
        writer.WriteFloat(item.m_fDropLimitRadius);
        writer.WriteVarInt(item.m_nDelayTime);
        writer.WriteVarInt(item.m_nShowLevel);
        // The detail string goes last, and the reader hands it to LoadDetail only after the common
        // fields and the item config are set.
        writer.WriteString(item.SaveDetail());
    }

    public static DropItemData ReadItem(this NetworkReader reader)
    {
        if (!reader.ReadBool()) return null;
        DropItemData item;
        // Types other than CiTiao, Bullet and Equip, unknown values included, come back as a plain
        // DropItemData.
        switch ((DropItemData.Type)reader.ReadVarInt())
        {
            case DropItemData.Type.CiTiao: item = new DongTaiCiTiaoItemData(); break;
            case DropItemData.Type.Bullet: item = new DropWeaponItemData(); break;
            case DropItemData.Type.Equip: item = new DropEquipItemData(); break;
            default: item = new DropItemData(); break;
        }
        item.m_uid = reader.ReadVarUInt();
        item.m_nDropId = reader.ReadVarInt();
        item.m_nItemId = reader.ReadVarInt();
        item.m_nItemNum = reader.ReadVarInt();
        item.m_pCreatePos = reader.ReadVector3();
        item.m_pMovePos = reader.ReadVector3();
        item.m_nRot = reader.ReadVarInt();
        item.nPickParam = reader.ReadVarInt();
        item.m_bIsNew = reader.ReadBool();
        item.m_bShowParabola = reader.ReadBool();
        item.m_fDropLimitRadius = reader.ReadFloat();
        item.m_nDelayTime = reader.ReadVarInt();
        item.m_nShowLevel = reader.ReadVarInt();
        // The item config is not sent; both ends look it up by item id.
        item.m_pItemCfg = DRCPNItem.GetCfgData(item.m_nItemId);
        item.LoadDetail(reader.ReadString());
        return item;
    }
}
