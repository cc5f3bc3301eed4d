/*
 * Captures where and how a projectile hit, and sends it over Mirror as id, body part, hurt box
 * type, direction, hit point and distance, with the reader and writer in matching order.
 */
using Mirror;
using UnityEngine;
using JalveDex;

public struct ProjectileHitReport
{
    public int ProjectileEntityId;
    public DamagePart BodyPart;
    public int HurtBoxHitType;
    public Vector3 FlyDirection;
    public NetworkPos HitPoint;
    public float HitDistance;

    /// <summary>
    /// Precondition: info must be non-null. The hit point is wrapped in a NetworkPos for sending.
    /// </summary>
    public static ProjectileHitReport FromProjectileInfo(int projectileEntityId, ProjectileInfo info)
    {
        return new ProjectileHitReport
        {
            ProjectileEntityId = projectileEntityId,
            BodyPart = info.nBodyPart,
            HurtBoxHitType = info.m_nHurtBoxHitType,
            FlyDirection = info.m_FlyDir,
            HitPoint = new NetworkPos(info.m_HitPoint),
            HitDistance = info.m_Dis
        };
    }
}

/// <summary>
/// ProjectileHitReport ЕФЭјТчЖўНјжЦађСадЉЦї
/// </summary>
public static class ProjectileHitReportSerializer
{
    public static void WriteProjectileHitReport(this NetworkWriter writer, ProjectileHitReport report)
    {
        writer.WriteVarInt(report.ProjectileEntityId);
        // The body part is sent as a single byte, so DamagePart values must fit in 0 to 255 to
        // survive the round trip.
        writer.WriteByte((byte)report.BodyPart);
        writer.WriteVarInt(report.HurtBoxHitType);
        writer.WriteVector3(report.FlyDirection);
        writer.WriteNetworkPos(report.HitPoint);
        writer.WriteFloat(report.HitDistance);
    }

    /// <summary>
    /// HitPoint is read with ReadNetworkPos, which also reads the type byte written after the
    /// vector, keeping HitDistance aligned.
    /// </summary>
    public static ProjectileHitReport ReadProjectileHitReport(this NetworkReader reader)
    {
        return new ProjectileHitReport
        {
            ProjectileEntityId = reader.ReadVarInt(),
            BodyPart = (DamagePart)reader.ReadByte(),
            HurtBoxHitType = reader.ReadVarInt(),
            FlyDirection = reader.ReadVector3(),
            HitPoint = reader.ReadNetworkPos(),
            HitDistance = reader.ReadFloat()
        };
    }
}
