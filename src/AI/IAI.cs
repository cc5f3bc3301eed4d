namespace JalveDex
{
    /// <summary>
    /// The base of a unit's scripted AI: Init readies it and tells whether it can run.
    /// </summary>
    public abstract class IAI
    {
        public bool m_bInit;

        public virtual bool Init()
        {
            m_bInit = true;
            return true;
        }
    }
}
