namespace JalveDex
{
    /// <summary>
    /// One attribute: its id and value (m_realValue), and the cap a current value may reach
    /// (m_maxValue, 0 for none).
    /// </summary>
    public class AttrItem
    {
        public int id;
        public long m_realValue;
        public long m_maxValue;

        public long value
        {
            get => m_realValue;
            set => m_realValue = value;
        }
    }
}
