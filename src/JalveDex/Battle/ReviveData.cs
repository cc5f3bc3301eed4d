namespace JalveDex
{
    /// <summary>
    /// One revive a ReviveBuff gives a partner (Partner.m_szReviveBuffDatas): how many are left, the wait before
    /// it, and the HP and armor it comes back with, in ten-thousandths of their maximum.
    /// </summary>
    public class ReviveData
    {
        public int remainCount;
        public BuffInfo sourceBuff;
        public int delayTime;
        public int hpPer;
        public int arrmorPer;
    }
}
