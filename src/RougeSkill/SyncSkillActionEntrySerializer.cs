/*
 * Writes and reads a SyncSkillActionEntry as four variable-length ints: skill id, unique id,
 * action id, then net id. The reader must take them in the same order the writer puts them, or
 * every field shifts into the wrong slot.
 */
using Mirror;

namespace RougeSkill
{
    public static class SyncSkillActionEntrySerializer
    {
        public static void WriteSyncSkillActionEntry(this NetworkWriter writer, SyncSkillActionEntry entry)
        {
            writer.WriteVarInt(entry.m_nSkillID);
            writer.WriteVarInt(entry.m_nUniqueID);
            writer.WriteVarInt(entry.m_actionId);
            writer.WriteVarInt(entry.m_netId);
        }

        public static SyncSkillActionEntry ReadSyncSkillActionEntry(this NetworkReader reader)
        {
            return new SyncSkillActionEntry
            {
                m_nSkillID = reader.ReadVarInt(),
                m_nUniqueID = reader.ReadVarInt(),
                m_actionId = reader.ReadVarInt(),
                m_netId = reader.ReadVarInt()
            };
        }
    }
}
