namespace JalveDex
{
    /// <summary>Item kinds (Item.m_nType) the run's pick-up tells apart.</summary>
    public enum EItemType
    {
        ECommon = 1,
        EWeapon = 2,
        EWordEntry = 3,
        EMoney = 4,
    }
}
