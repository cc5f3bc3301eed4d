namespace JalveDex
{
    /// <summary>
    /// A boss room of the run as the room entity syncs it: its node, depth, monster, scenes and whether it was
    /// cleared.
    /// </summary>
    public class BossRoomInfo
    {
        public int m_nBossNodeID;
        public int m_nDepth;
        public int m_nMonsterID;
        public int m_nBossSceneID;
        public int m_nFirstSceneID;
        public bool m_bCompleted;
    }
}
