/*
 * Collects the fight system's shared constants, enums, delegates and data structs: attribute
 * indexes, attach-point and layer numbers, buff and damage source codes, and the damage parameter
 * bundle. Nothing here executes. Changing a value changes the meaning of every place that stores
 * or compares it.
 */
using UnityEngine;

public static class BattleDefine
{
    public const int R_100 = 100;
    public const int R_10000 = 10000;
    /// <summary>
    /// Equals 10000 × 10000, the square of R_10000.
    /// </summary>
    public const int R_10000_10000 = 100000000;
}

/// <summary>
/// Running totals for a battle: objects created and dead, and damage summed separately into HP,
/// armor and shield.
/// </summary>
public struct BattleInfo
{
    public int m_CreateObjNum;
    public int m_DeathObjNum;
    public int m_SumHurt_Hp;
    public int m_SumHurt_Armor;
    public int m_SumHurt_Shield;
}

public static class BodyType
{
    public const int BODYTYPE_NONE = 0;
    public const int BODYTYPE_PARTNER = 1;
    public const int BODYTYPE_HUMAN_MONSTER = 2;
}

/// <summary>
/// Codes are not contiguous: 7, 9, 10 and 14 are unused, so walk the declared constants rather than
/// a numeric range.
/// </summary>
public static class BuffFromType
{
    public const int BUFF_FROM_BOBM = 1;
    public const int BUFF_FROM_BULLET = 2;
    public const int BUFF_FROM_SKILL = 3;
    public const int BUFF_FROM_BUFF = 4;
    public const int BUFF_FROM_TALENT = 5;
    public const int BUFF_FROM_HALO = 6;
    public const int BUFF_FROM_EFFECT = 8;
    public const int BUFF_FROM_CHARACTERISTIC = 11;
    public const int BUFF_FROM_TEAMBUFF = 12;
    public const int BUFF_FROM_PARTREVIVE = 13;
    public const int BUFF_FROM_JIBAN = 15;
    public const int BUFF_FROM_AREA = 16;
    public const int BUFF_FROM_PVE = 17;
    public const int BUFF_FROM_JiHuo = 18;
    public const int BUFF_FROM_ABNORMALSTATE = 19;
    public const int BUFF_FROM_FBITEM = 20;
    public const int BUFF_FROM_ElementMark = 21;
    public const int BUFF_FROM_SAVEDATA = 22;
}

public enum CallObjFromChildType
{
    None = 0,
    RougeEquip = 1,
    RougeSkill = 2,
    RougeBullet = 3,
    RougeTianFu = 4,
    Skill1 = 5,
    Skill2 = 6,
    Skill3 = 7,
}

public enum CallObjFromType
{
    None = 0,
    Skill = 1,
    Entry = 2,
}

public enum CdFanHuanType
{
    none = 0,
    Sustain = 1,
    Group = 2,
    XuLi = 3,
}

public enum DamageFromType
{
    None = 0,
    Bullet = 1,
    Skill = 2,
    Bomb = 3,
    Buff = 4,
}

public struct DamageParam
{
    public long baseHurt;
    public int fixedHurt;
    public JalveDex.DamagePart bodyPart;
    public bool crit;
    public float liangQiangRate;
    public int WeaponAtkCoefficient;
    public long WeaponHeadDamagePer;
    public Vector3 hitPoint;
    public bool EventHappen;
    public int nAbnormalStateRate;
    public int m_nWeaponUniqueId;
    public JalveDex.DamageType m_nHitType;
    public int m_nShowHurtUI;
    public int m_nTagAttr_Type;
    public int m_nTagAttr_Value;
    /// <summary>
    /// DamageParam is a mutable value type, so copying it copies every field, but this array is a
    /// reference and copies share the same array.
    /// </summary>
    public int[] m_szDamageTextId;
}

public static class EffectLimitType
{
    public const int None = 0;
    public const int BulletHole = 1;
    public const int BulletHitEff = 2;
    public const int MuzzleSmoke = 3;
}

public static class Fight
{
    public const string WeakTransName = "WeakPlace";
    public const string SpecialPointName = "SpePlace";
}

/// <summary>
/// Numbering skips 4, 6, 7 and 13, and FLYING = 18 is the highest value.
/// </summary>
public enum FightAction
{
    MOVE_WORK = 0,
    MOVE_RUN = 1,
    MOVE_SPRINT = 2,
    MOVE_JUMP = 3,
    MOVE_TUCI = 5,
    MOVE_TOFLY = 8,
    MOVE_REPEL = 9,
    ROTATE = 10,
    WEAPON_SHOOT = 11,
    WEAPON_RELOAD = 12,
    WEAPON_AIM = 14,
    SKILL_DO = 15,
    GAMEAC = 16,
    LIANGQIANG = 17,
    FLYING = 18,
}

/// <summary>
/// Indexes run from 100 to 133, with 119 unused.
/// </summary>
public static class FightAttrIndex
{
    public const int BAT_IX_HP = 100;
    public const int BAT_IX_HP_PER = 101;
    public const int BAT_IX_HP_SP = 102;
    public const int BAT_IX_HP_SP_PER = 103;
    public const int BAT_IX_SHIELD = 104;
    public const int BAT_IX_SHIELD_PER = 105;
    public const int BAT_IX_SHIELD_MAX = 106;
    public const int BAT_IX_SHIELD_HURTIGN = 107;
    public const int BAT_IX_ARMOR = 108;
    public const int BAT_IX_ARMOR_PER = 109;
    public const int BAT_IX_ARMOR_HURTIGN = 110;
    public const int BAT_IX_ARMOR_IGN = 111;
    public const int BAT_IX_CRIT = 112;
    public const int BAT_IX_CRIT_NOT = 113;
    public const int BAT_IX_CRIT_HURT = 114;
    public const int BAT_IX_GUNATK = 115;
    public const int BAT_IX_GUNATK_PER = 116;
    public const int BAT_IX_HURTADD = 117;
    public const int BAT_IX_HURTING = 118;
    public const int BAT_IX_HURTADD_HUMAN = 120;
    public const int BAT_IX_HURTADD_ROBAT = 121;
    public const int BAT_IX_HURTIGN_BUILD = 122;
    public const int BAT_IX_HURTIGN_HUMAN = 123;
    public const int BAT_IX_HURTIGN_ROBAT = 124;
    public const int BAT_IX_HURTADD_GUN_7 = 125;
    public const int BAT_IX_HURTADD_GUN_2 = 126;
    public const int BAT_IX_HURTADD_GUN_3 = 127;
    public const int BAT_IX_HURTADD_GUN_1 = 128;
    public const int BAT_IX_HURTADD_GUN_5 = 129;
    public const int BAT_IX_HURTADD_GUN_4 = 130;
    public const int BAT_IX_HURTADD_CALL = 131;
    public const int BAT_IX_CURE_PER = 132;
    public const int BAT_IX_CURE_PER_ME = 133;
}

public enum GateMDir
{
    Horizontal = 0,
    Vertical = 1,
}

/// <summary>
/// BindPoseGuaDian compares types against Body (6) and Shadow (9) for its extra setup. The ten
/// Extra slots are 51 to 60 in order, so ExtraN equals 50 + N.
/// </summary>
public static class GuaDianType
{
    public const int Head = 2;
    public const int Chest = 3;
    public const int LeftHand = 4;
    public const int RightHand = 5;
    public const int Body = 6;
    public const int LeftFoot = 7;
    public const int RightFoot = 8;
    public const int Shadow = 9;
    public const int Mesh = 10;
    public const int WeaponMuzzle = 41;
    public const int ExtraOne = 51;
    public const int ExtraTwo = 52;
    public const int ExtraThree = 53;
    public const int ExtraFour = 54;
    public const int ExtraFive = 55;
    public const int ExtraSix = 56;
    public const int ExtraSeven = 57;
    public const int ExtraEight = 58;
    public const int ExtraNine = 59;
    public const int ExtraTen = 60;
    public const int BodyDamageCenter = 99;
    public const int HeadDamge = 101;
    public const int ShootPos = 102;
    public const int ShowModelShootPos = 104;
    public const int PickAdhesivePoints = 105;
    public const int WeakSpotShootPos = 106;
}

public enum HurtConditionalType
{
    none = 0,
    IsHurt = 1,
    HurtCount = 2,
    SubHpPercentage = 3,
    IsNoHurt = 4,
    CurHp = 5,
    CurRate = 6,
    HurtCurHp = 8,
    Attack = 9,
    Skill = 10,
}

/// <summary>
/// Callback reporting whether an interaction with the given target succeeded.
/// </summary>
public delegate void InteractiveCallBack(JalveDex.TargetableObj obj, bool bSuccess);

/// <summary>
/// Unity layer indexes, which must stay within 0 to 31. A mask uses 1 &lt;&lt; index: Monster 9
/// gives 512, and the Monster and Player masks together give 512 | 1024 = 1536.
/// </summary>
public static class LayerType
{
    public const int Default = 0;
    public const int IgnoreRaycast = 2;
    public const int Water = 4;
    public const int UI = 5;
    public const int Mat = 6;
    public const int Cover = 7;
    public const int PostProcessing = 8;
    public const int Monster = 9;
    public const int Player = 10;
    public const int Item = 11;
    public const int Trigger = 12;
    public const int VirtualCamera = 13;
    public const int Terrain = 14;
    public const int Building = 15;
    public const int AirWall = 16;
    public const int PlayerController = 17;
    public const int Npc = 18;
    public const int GrabTexEff = 20;
    public const int Damage = 22;
    public const int PartnerDamage = 24;
    public const int TrafficDisable = 28;
    public const int AttachBullet = 30;
    public const int PartnerEff = 31;
}

/// <summary>
/// Every nonzero value is a distinct power of two, so types can be OR-ed into one mask, e.g.
/// MONSTER | TRAP = 66. TARGETABLE is 0 and sets no bit, so a mask test cannot detect it.
/// </summary>
public static class LifeType
{
    public const int TARGETABLE = 0;
    public const int PARTNER = 1;
    public const int MONSTER = 2;
    public const int VEHICLE = 4;
    public const int ITEM = 8;
    public const int TRAP = 64;
    public const int WAIGUA = 128;
    public const int ATTACHBOMB = 256;
}

public enum LineType
{
    LeftDown = 0,
    RightDown = 1,
}

/// <summary>
/// Values run up to 7 and then jump to TD = 10, leaving 8 and 9 unused.
/// </summary>
public enum MonsterFrom
{
    System = 0,
    GM = 1,
    Bring = 2,
    Call = 3,
    FAEleEvt = 4,
    FAMonster = 5,
    FAENFight = 6,
    FARPFight = 7,
    TD = 10,
}

public enum OperatorType
{
    Greater = 1,
    Less = 2,
    Equal = 3,
    GreaterOrEqual = 4,
    LessOrEqual = 5,
}

public enum PartnerSkillType
{
    Main = 0,
    YingBian = 1,
}

/// <summary>
/// None is -1, so a zero-initialized field reads as Skill (0), not None.
/// </summary>
public enum ProjectileDataType
{
    None = -1,
    Skill = 0,
    Weapon = 1,
}

/// <summary>
/// Flags stored in a byte; combine them with |, e.g. Rebound | Through = 5, and test them with
/// &amp;.
/// </summary>
[System.Flags]
public enum ProjectileEventFeatureFlags : byte
{
    None = 0,
    Rebound = 1,
    Track = 2,
    Through = 4,
}

/// <summary>
/// INPACT is 2 and ENTITYDEAD is 1, so the declaration order does not follow the values.
/// </summary>
public static class SKILLEVENTTYPE
{
    public const int SKILL_EVENT_INPACT = 2;
    public const int SKILL_EVENT_ENTITYDEAD = 1;
}

public enum ScenePosType
{
    common = 1,
    BOSS = 2,
}

public interface SetWarnShape
{
    void SetSize(Vector3 pos, bool isSuccess);
    void OnDestroy();
}

public enum ShootAccuracylType
{
    Low = 1,
    Medium = 2,
    High = 3,
}
