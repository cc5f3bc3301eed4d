/*
 * Packs the outcome of a projectile event into a small struct and sends it over Mirror as bullet
 * id, hit distance, one flag byte and TempAttrData, in that order on both sides.
 */
using Mirror;

public struct ProjectileEventReport
{
    public int BulletId;
    public float HitDistance;
    public ProjectileEventFeatureFlags FeatureFlags;
    public TempAttrData TempAttrData;

    /// <summary>
    /// Each property tests one bit of FeatureFlags, so a single report can be rebound, tracking and
    /// through at the same time.
    /// </summary>
    public bool IsRebound => (FeatureFlags & ProjectileEventFeatureFlags.Rebound) != 0;
    public bool IsTrack => (FeatureFlags & ProjectileEventFeatureFlags.Track) != 0;
    public bool IsThrough => (FeatureFlags & ProjectileEventFeatureFlags.Through) != 0;

    public static ProjectileEventReport FromProjectileInfo(ProjectileInfo info)
    {
        // A null info yields the default report: id 0, distance 0 and no flags.
        if (info == null) return default(ProjectileEventReport);

        var flags = ProjectileEventFeatureFlags.None;
        if (info.IsRebound) flags |= ProjectileEventFeatureFlags.Rebound;
        if (info.IsTrack) flags |= ProjectileEventFeatureFlags.Track;
        if (info.IsThrough) flags |= ProjectileEventFeatureFlags.Through;

        return new ProjectileEventReport
        {
            BulletId = info.BulletId,
            HitDistance = info.m_Dis,
            FeatureFlags = flags,
            TempAttrData = info.m_TempAttrData
        };
    }
}

/// <summary>
/// ProjectileEventReport ЕФЭјТчЖўНјжЦађСадЉЦї
/// </summary>
public static class ProjectileEventReportSerializer
{
    public static void WriteProjectileEventReport(this NetworkWriter writer, ProjectileEventReport report)
    {
        writer.WriteVarInt(report.BulletId);
        writer.WriteFloat(report.HitDistance);
        // The flags travel as one byte, so only the low eight bits survive; the reader casts that
        // byte back to the enum.
        writer.WriteByte((byte)report.FeatureFlags);
        writer.WriteTempAttrData(report.TempAttrData);
    }

    public static ProjectileEventReport ReadProjectileEventReport(this NetworkReader reader)
    {
        return new ProjectileEventReport
        {
            BulletId = reader.ReadVarInt(),
            HitDistance = reader.ReadFloat(),
            FeatureFlags = (ProjectileEventFeatureFlags)reader.ReadByte(),
            TempAttrData = reader.ReadTempAttrData()
        };
    }
}
