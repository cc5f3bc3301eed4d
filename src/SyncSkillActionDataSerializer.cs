/*
 * Serializes SyncSkillActionData polymorphically. The writer prefixes a varint type tag chosen
 * from the runtime subtype, and the reader uses that tag to construct the matching subtype before
 * letting it deserialize its own fields.
 */
using Mirror;
using RougeSkill;

public static class SyncSkillActionDataSerializer
{
    enum ActionType
    {
        Default = 0,
        AttachBomb = 1,
        Line = 2,
    }

    public static void WriteSyncSkillActionData(this NetworkWriter writer, SyncSkillActionData data)
    {
        // A new subtype needs a branch here and a case in the reader; otherwise it is tagged
        // Default and comes back as the base type.
        if (data is SyncSkillActionAttachBomb)
        {
            writer.WriteVarInt((int)ActionType.AttachBomb);
        }
        else if (data is SyncSkillActionLine)
        {
            writer.WriteVarInt((int)ActionType.Line);
        }
        else
        {
            writer.WriteVarInt((int)ActionType.Default);
        }

        data.OnSerializeAll(writer);
    }

    public static SyncSkillActionData ReadSyncSkillActionData(this NetworkReader reader)
    {
        int syncActionType = reader.ReadVarInt();
        SyncSkillActionData syncSkillActionData = null;

        switch ((ActionType)syncActionType)
        {
            case ActionType.Default:
            // An unknown tag falls back to the base type, which then reads the payload with the
            // base OnDeserializeAll.
            default:
                syncSkillActionData = new SyncSkillActionData();
                break;
            case ActionType.AttachBomb:
                syncSkillActionData = new SyncSkillActionAttachBomb();
                break;
            case ActionType.Line:
                syncSkillActionData = new SyncSkillActionLine();
                break;
        }
        syncSkillActionData.OnDeserializeAll(reader);
        return syncSkillActionData;
    }
}
