/*
 * Mirror extensions that send a ProjectKey as two variable-length integers, owner netId first and
 * then projectile id. Reading uses the same order.
 */
using Mirror;

public static class ProjectKeySerializer
{
    public static void WriteProjectKey(this NetworkWriter writer, ProjectKey key)
    {
        writer.WriteVarUInt(key.m_nOwnerNetId);
        writer.WriteVarInt(key.m_nProjectileId);
    }

    public static ProjectKey ReadProjectKey(this NetworkReader reader)
    {
        return new ProjectKey
        {
            m_nOwnerNetId = reader.ReadVarUInt(),
            m_nProjectileId = reader.ReadVarInt()
        };
    }
}
