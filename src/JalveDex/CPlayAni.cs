namespace JalveDex
{
    /// <summary>
    /// The animation a character plays for its skills (the clients show it; the server keeps which
    /// one runs, so a skill can break its own start animation).
    /// </summary>
    public class CPlayAni
    {
        public int m_nCurAni;

        public void Play(int nAniId)
        {
            m_nCurAni = nAniId;
        }

        public void AniBreak(int nAniId)
        {
            if (m_nCurAni == nAniId) m_nCurAni = 0;
        }
    }
}
