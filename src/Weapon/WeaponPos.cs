namespace JalveDex
{
    /// <summary>The two weapon slots of a player.</summary>
    public enum WeaponPos
    {
        weaponOne = 0,
        weaponTwo = 1,
    }

    /// <summary>Which slot holds the main weapon.</summary>
    public enum MainWeaponPos
    {
        weaponOne = WeaponPos.weaponOne,
        weaponTwo = WeaponPos.weaponTwo,
    }
}

namespace JalveDex
{
    /// <summary>Weapon kinds (Weapon.m_nWeaponType).</summary>
    public enum Weapon_Type
    {
        None = 0,
        Gun = 1,
        Grenade = 2,
    }
}
