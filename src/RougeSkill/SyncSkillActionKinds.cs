namespace RougeSkill
{
    /// <summary>The synced state of an attach-bomb skill action; the wire tag tells it from the others.</summary>
    public class SyncSkillActionAttachBomb : SyncSkillActionData
    {
    }

    /// <summary>The synced state of a line skill action; the wire tag tells it from the others.</summary>
    public class SyncSkillActionLine : SyncSkillActionData
    {
    }
}
