/*
 * Gathers gameplay enums and int constants, the Mirror StartBattleMessage, and a projectile spawn
 * record with a byte flag enum that names three of its fields.
 */
using System;
using Mirror;
using UnityEngine;

public enum ShowPartnerType
{
    Common = 0,
    RoleInfo = 1,
    RoleEquip = 2,
    RoleStory = 3,
    EquipList = 4,
    Bag = 5,
    PartnerList = 6,
}

public struct StartBattleMessage : NetworkMessage
{
    public string m_Name;
    public int[] m_Money;
    public int m_SceneID;
    public int m_PartnerID;
    public int m_Lv;
}

public static class SynAct
{
    public const int Move = 1;
    public const int Jump = 3;
    public const int Death = 4;
    public const int Attack = 5;
    public const int Aim = 6;
    public const int Reset = 8;
    public const int LianJi = 9;
    public const int Flash = 10;
    public const int Damage = 11;
    public const int Skill = 12;
    public const int Crouch = 13;
}

public enum TalFun
{
    SellWord = 1301,
    SeeChest = 1401,
    WeaponUnLock = 1501,
    WordUnLock = 1601,
    WeaponStoreFunc = 1201,
}

public enum TaskCondType
{
    TASK_COND_ID_KILL_MONSTER = 5011,
    TASK_COND_ID_KILL_MONSTER2 = 5012,
    TASK_COND_ID_TOTAL_BATTLE_MONSTER_TYPE = 5101,
    TASK_COND_ID_TOTAL_BATTLE_MONSTER_TYPE2 = 5102,
}

public enum TaskState
{
    /// <summary>
    /// -1 lies outside the default: default(TaskState) is Wait_Start, value 0.
    /// </summary>
    TASK_NULL = -1,
    Wait_Start = 0,
    Started = 1,
    FINISHED = 2,
    END = 3,
}

public enum TiggleType
{
    TiggleNone = 0,
    AttackAi = 1,
    MainCtrl = 2,
    DefenceAi = 4,
    /// <summary>
    /// AttackAi, MainCtrl and DefenceAi are single bits (1, 2, 4), and 0xFFFF has all 16 low bits
    /// set, so it contains each of them.
    /// </summary>
    TigglAll = 0xFFFF,
}

public enum UnLockType
{
    Level = 0,
    Tal = 1,
}

public enum WeaponFireType
{
    Type_0 = 0,
    Type_1 = 1,
}

/// <summary>
/// Bits combine: BornPoint | FlyDirection is 3, all three together are 7, and None (0) names no
/// field.
/// </summary>
[Flags]
public enum WeaponProjectileSharedItemFields : byte
{
    None = 0,
    BornPoint = 1,
    FlyDirection = 2,
    PathRate = 4,
}

public struct WeaponProjectileSpawnItem
{
    public int ProjectileEntityId;
    public NetworkPos BornPoint;
    public Vector3 FlyDirection;
    public int PathRate;
}

public enum WeaponState
{
    Default = 0,
    Fire = 2,
    Reload = 3,
    ChangeWeapon = 4,
    IKDisabled = 8,
    Charging = 9,
}

public enum WordLimitType
{
    /// <summary>
    /// Starts at 1, so default(WordLimitType), which is 0, matches no member.
    /// </summary>
    Lv = 1,
    Qua = 2,
}
