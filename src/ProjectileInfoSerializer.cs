/*
 * Serializes a ProjectileInfo as a fixed sequence of varints, vectors, a float, four flags and a
 * nested TempAttrData, and rebuilds it by reading the same sequence. Write and read must stay in
 * lockstep, because adding, removing or reordering a field on only one side shifts every later
 * read.
 */
using Mirror;
using JalveDex;

public static class ProjectileInfoSerializer
{
    public static void WriteProjectileInfo(this NetworkWriter writer, ProjectileInfo projectileInfo)
    {
        // int
        writer.WriteVarInt(projectileInfo.m_nWeaponId);
        writer.WriteVarInt(projectileInfo.sourceUniqueID);
        writer.WriteVarInt(projectileInfo.m_nProjectileId);
        // The body part enum travels as its integer value and is cast back to DamagePart on read.
        writer.WriteVarInt((int)projectileInfo.nBodyPart);
        writer.WriteVarInt(projectileInfo.m_nHurtBoxHitType);
        // Vector3
        writer.WriteVector3(projectileInfo.m_FlyDir);
        // Hit points go through NetworkPos, while the flight direction above is sent as a plain
        // Vector3; the reader casts each NetworkPos back to Vector3.
        writer.WriteNetworkPos(new NetworkPos(projectileInfo.m_HitPoint));
        writer.WriteNetworkPos(new NetworkPos(projectileInfo.m_LockHitPoint));
        writer.WriteFloat(projectileInfo.m_Dis);
        // int
        writer.WriteVarInt(projectileInfo.BulletId);
        // bool
        writer.WriteBool(projectileInfo.IsAttach);
        writer.WriteBool(projectileInfo.IsRebound);
        writer.WriteBool(projectileInfo.IsTrack);
        writer.WriteBool(projectileInfo.IsThrough);
        // Last field; it carries its own presence flag, so a null TempAttrData costs a single
        // bool.
        writer.WriteTempAttrData(projectileInfo.m_TempAttrData);
    }

    public static ProjectileInfo ReadProjectileInfo(this NetworkReader reader)
    {
        ProjectileInfo projectileInfo = new ProjectileInfo
        {
            m_nWeaponId = reader.ReadVarInt(),
            sourceUniqueID = reader.ReadVarInt(),
            m_nProjectileId = reader.ReadVarInt(),
            nBodyPart = (DamagePart)reader.ReadVarInt(),
            m_nHurtBoxHitType = reader.ReadVarInt(),
            m_FlyDir = reader.ReadVector3(),
            m_HitPoint = (UnityEngine.Vector3)reader.ReadNetworkPos(),
            m_LockHitPoint = (UnityEngine.Vector3)reader.ReadNetworkPos(),
            m_Dis = reader.ReadFloat(),
            BulletId = reader.ReadVarInt(),
            IsAttach = reader.ReadBool(),
            IsRebound = reader.ReadBool(),
            IsTrack = reader.ReadBool(),
            IsThrough = reader.ReadBool(),
            m_TempAttrData = reader.ReadTempAttrData(),
        };
        // WeaponCfg is not on the wire; it is looked up again from the weapon id just read.
        projectileInfo.WeaponCfg = DRCPNWeapon.GetConfig(projectileInfo.m_nWeaponId);
        return projectileInfo;
    }
}
