namespace TrueSync
{
    /// <summary>
    /// Names one buff on a target: the buff id and its unique id.
    /// </summary>
    public struct BuffIDKey
    {
        public int m_nBuffID;
        public int m_nUniqueID;

        public BuffIDKey(int buffID, int uniqueID)
        {
            m_nBuffID = buffID;
            m_nUniqueID = uniqueID;
        }
    }
}
