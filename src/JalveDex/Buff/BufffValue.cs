namespace JalveDex
{
    /// <summary>
    /// Extra values the giver passes with a buff: how many stacks it adds at once.
    /// </summary>
    public class BufffValue
    {
        public int m_nAddElementNum = 1;
    }
}
