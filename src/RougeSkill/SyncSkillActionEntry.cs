namespace RougeSkill
{
    /// <summary>
    /// One skill action as it is named over the network: its skill, the skill's unique id, the action id and the
    /// netId of the entity running it (the key fields of SyncSkillActionData).
    /// </summary>
    public struct SyncSkillActionEntry
    {
        public int m_nSkillID;
        public int m_nUniqueID;
        public int m_actionId;
        public int m_netId;
    }
}
