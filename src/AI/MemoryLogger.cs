using System.Collections.Generic;

/// <summary>
/// Counts the physics queries the AI makes: how many of each kind, how many hit, and their time in microseconds.
/// </summary>
public static class MemoryLogger
{
    public class QueryStat
    {
        public int m_nCount;
        public int m_nHit;
        public long m_nElapsedUs;
    }

    public static readonly Dictionary<string, QueryStat> m_szPhysicsQuery = new Dictionary<string, QueryStat>();

    public static void RecordPhysicsQuery(string sKind, bool bHit, long nElapsedUs)
    {
        if (!m_szPhysicsQuery.TryGetValue(sKind, out QueryStat stat))
            m_szPhysicsQuery[sKind] = stat = new QueryStat();
        stat.m_nCount++;
        if (bHit) stat.m_nHit++;
        stat.m_nElapsedUs += nElapsedUs;
    }
}
