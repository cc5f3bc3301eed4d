using System.Collections.Generic;

/// <summary>
/// Weapon attribute ids by how they stack: most add up over the weapon's sources; a replace id takes
/// the last value given (none of the weapon attributes the tables here hold is one).
/// </summary>
public static class WeaponIndex
{
    private static readonly HashSet<int> s_szReplace = new HashSet<int>();

    public static bool IsReplace(int nAttrId) => s_szReplace.Contains(nAttrId);
}
