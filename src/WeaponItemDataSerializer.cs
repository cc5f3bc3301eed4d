/*
 * Serializes a WeaponItemData field by field. The config and the quality are not copied directly
 * but rebuilt on read, so both methods must keep the same field order.
 */
using Mirror;


public static class WeaponItemDataSerializer
{
    public static void WriteWeaponItemData(this NetworkWriter writer, WeaponItemData data)
    {
        writer.WriteVarInt(data.m_nUniqueID);
        // Only the weapon config's id is sent; the reader resolves it again through
        // DRCPNWeapon.GetConfig.
        writer.WriteVarInt(data.weaponXml.Id);
        writer.WriteVarInt(data.m_nBindItemID);
        // InternalRougeIds goes through the writer's WriteDictionary overload and is paired with
        // the untyped ReadDictionary on the read side.
        writer.WriteDictionary(data.InternalRougeIds);
        writer.WriteVarInt(data.m_nQua);
        writer.WriteVarInt(data.leftClips);
        writer.WriteVarInt(data.enHanCementLevel);
        writer.WriteVarInt(data.sharedEnHanCementLevel);
        writer.WriteBool(data.hasEtching);
        writer.WriteBool(data.isWeaponLibrary);
        writer.WriteString(data.outWeaponWid);
        writer.WriteVarInt(data.gameWeaponUid);
        writer.WriteVarInt(data.remainRerollCount);
        writer.WriteVarInt(data.skinId);
    }

    public static WeaponItemData ReadWeaponItemData(this NetworkReader reader)
    {
        WeaponItemData data = new WeaponItemData();
        data.m_nUniqueID = reader.ReadVarInt();
        data.weaponXml = JalveDex.DRCPNWeapon.GetConfig(reader.ReadVarInt());
        data.m_nBindItemID = reader.ReadVarInt();
        data.InternalRougeIds = reader.ReadDictionary();
        // Quality is applied through SetQuality instead of being assigned to m_nQua, so whatever
        // that method does on a quality change also runs on the receiving side.
        data.SetQuality(reader.ReadVarInt());
        data.leftClips = reader.ReadVarInt();
        data.enHanCementLevel = reader.ReadVarInt();
        data.sharedEnHanCementLevel = reader.ReadVarInt();
        data.hasEtching = reader.ReadBool();
        data.isWeaponLibrary = reader.ReadBool();
        data.outWeaponWid = reader.ReadString();
        data.gameWeaponUid = reader.ReadVarInt();
        data.remainRerollCount = reader.ReadVarInt();
        data.skinId = reader.ReadVarInt();
        return data;
    }
}
