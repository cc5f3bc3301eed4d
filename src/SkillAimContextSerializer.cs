/*
 * Sends an aiming snapshot as two flags and four vectors, and restores it on read by applying a
 * vertical shift that the stream carries after the vectors.
 */
using Mirror;
using UnityEngine;
using JalveDex;

public static class SkillAimContextSerializer
{
    /// <summary>
    /// Writes two flags, four vectors, then the varint Y offset the reader adds to both origins (0 here).
    /// </summary>
    public static void WriteSkillAimContext(this NetworkWriter writer, SkillAimContext data)
    {
        writer.WriteBool(data.IsValid);
        writer.WriteBool(data.HasView);
        writer.WriteVector3(data.AimOrigin);
        writer.WriteVector3(data.AimDirection);
        writer.WriteVector3(data.ViewOrigin);
        writer.WriteVector3(data.ViewDirection);
        writer.WriteVarInt(0);
    }

    public static SkillAimContext ReadSkillAimContext(this NetworkReader reader)
    {
        SkillAimContext data = new SkillAimContext
        {
            IsValid = reader.ReadBool(),
            HasView = reader.ReadBool(),
            AimOrigin = reader.ReadVector3(),
            AimDirection = reader.ReadVector3(),
            ViewOrigin = reader.ReadVector3(),
            ViewDirection = reader.ReadVector3(),
        };
        // The shift is a whole number of units along Vector3.up and is added to both origins but
        // not to the directions. The writer sends 0, so origins arrive unchanged, whereas a value
        // of 2 would turn an AimOrigin of (1,0,3) into (1,2,3).
        int offsetY = reader.ReadVarInt();
        Vector3 yVector3 = Vector3.up * offsetY;
        data.AimOrigin += yVector3;
        data.ViewOrigin += yVector3;
        return data;
    }
}
