namespace JalveDex
{
    /// <summary>Account talents the player brought into the run, read from the modules unlocked for it.</summary>
    public static class TalentHelper
    {
        public static bool IsTalentUnLock(TalFun talFun, Partner partner)
        {
            return partner?.m_playerData?.m_szUnLockModuleId != null && partner.m_playerData.m_szUnLockModuleId.Contains((int)talFun);
        }
    }
}
