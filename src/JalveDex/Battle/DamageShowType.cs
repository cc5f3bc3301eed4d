/// <summary>
/// How the clients show a hit's number (DamageInfo_C.damageShowType).
/// </summary>
public enum DamageShowType
{
    Normal = 0,
    Crit = 1,
    HeadShot = 2,
    Weak = 3,
    Invincible = 4,
    Resist = 5,
    Miss = 6,
}
