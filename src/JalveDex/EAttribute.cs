/// <summary>
/// Attribute ids (DRCPNAttrLimit rows): 1 max HP, 6 attack power; the rest are the run's own.
/// </summary>
public enum EAttribute
{
    MaxHp = 1,
    MaxArmor = 2,
    Hp = 3,
    Armor = 4,
    AttackPower = 6,
    FinalAttack = 7,
    OriginalHp = 8,
    OriginalArmor = 9,
    DamageAddRadius = 10,
    /// <summary>Health the save restores (SaveDataManager).</summary>
    SaveHealth = 2147483637,
    /// <summary>Armor the save restores (SaveDataManager).</summary>
    SaveArmor = 2147483636,
}
