/*
 * Damage-source record built when a projectile hits. Its damage type defaults to Bullet, and it
 * carries the weapon, body part, flight direction, hit point, distance and hit flags.
 */
using UnityEngine;
using JalveDex;

/// <summary>
/// 投射物命中信息，作为伤害来源
/// </summary>
public class ProjectileInfo : DamageFromData
{
    public override DamageFromType m_nDamageType { get; set; } = DamageFromType.Bullet;
    public int m_nWeaponId;
    public int m_nProjectileId;
    public DamagePart nBodyPart;
    public int m_nHurtBoxHitType;
    public Vector3 m_FlyDir;
    public Vector3 m_HitPoint;
    public Vector3 m_LockHitPoint;
    public float m_Dis;
    public int BulletId;
    public bool IsAttach;
    public bool IsRebound;
    public bool IsTrack;
    public bool IsThrough;
    public TempAttrData m_TempAttrData;
    public DRCPNWeapon WeaponCfg;
}
