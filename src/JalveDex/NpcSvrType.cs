namespace JalveDex
{
    /// <summary>
    /// The services an NPC offers (DRCPNNpcService.m_nTypeID). Type 14 NPCs are not restored from a
    /// save; type 15 is the weapon store.
    /// </summary>
    public enum NpcSvrType
    {
        None = 0,
        Plot = 1,
        Task = 2,
        GoToUI = 3,
        ShangDian = 4,
        DuBo = 5,
        XuYuan = 6,
        ToFb = 7,
        GuaJi = 8,
        Transfer = 9,
        RoomProcessCreateMonster = 10,
        WorldSelect = 11,
        WeaponSelect = 12,
        LeaveGame = 13,
        OnceOnly = 14,
        WeaponStore = 15,
    }
}
