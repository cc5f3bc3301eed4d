/*
 * Mirror read/write pair for SyncSkillInfoData. The reader creates an empty instance and lets
 * OnDeserializeAll fill it from the stream in step with OnSerializeAll.
 */
using Mirror;
using RougeSkill;

public static class SyncSkillInfoDataSerializer
{
    public static void WriteSyncSkillInfoData(this NetworkWriter writer, SyncSkillInfoData data)
    {
        data.OnSerializeAll(writer);
    }

    public static SyncSkillInfoData ReadSyncSkillInfoData(this NetworkReader reader)
    {
        SyncSkillInfoData skillData = new();
        skillData.OnDeserializeAll(reader);
        return skillData;
    }
}
