/*
 * Declares the enums, constant holders and plain structs that AI, movement and animation code
 * share, with no logic of its own. Several enums leave gaps in their numbering or give one member
 * another's value. Use each value as declared and never assume the members are contiguous.
 */
using UnityEngine;

public enum AIBehaviorTypeNum
{
    none = 0,
    Attack = 2,
    Idle = 12,
    Skill = 15,
}

public enum AI_State
{
    Free = 0,
    Fight = 2,
}

public enum AbilityState
{
    Normal = 0,
    Jump = 1,
    Idle = 3,
    Die = 4,
    NormalDown = 13,
    RollType1 = 16,
    RollType2 = 17,
    HitFlyDown = 18,
}

internal enum ActParamType
{
    Int = 0,
    Float = 1,
    Bool = 2,
    Trigger = 3,
}

public enum ActionParamFromType
{
    none = 0,
    ActionDanger = 1,
    FightEvent = 2,
    AITransfer = 3,
    SkillInitBeiDong = 4,
    Action = 5,
}

public enum ActionScopeType
{
    OneSkill = 1,
    TypeChild = 2,
}

public enum ActionStatus
{
    Failure = 1,
    Success = 2,
    Running = 3,
}

/// <summary>
/// States 2 and 8 are unused, so StateCount (10) is one past the highest state, AutoRescue = 9, and
/// not the number of members, which is 8.
/// </summary>
public enum ActorState
{
    Common = 0,
    HitFly = 1,
    WaitHelp = 3,
    Rescue = 4,
    BeRescue = 5,
    Dead = 6,
    UseItem = 7,
    AutoRescue = 9,
    StateCount = 10,
}

public enum ActorType
{
    PLAYER = 1,
    NPC = 2,
    ITEM = 3,
    VEHICLES = 4,
    TACTICAL = 5,
}

public enum AiIdentity
{
    Enemy = 3,
}

internal struct AsyncBakeOperation
{
    public int bakeType;
    public AsyncOperation bakeOperation;
}

public enum ChangeTargetType
{
    None = 0,
    DoSkill = 1,
    NotHaveAttackPosition = 2,
}

public enum CheckCDType
{
    FindPos = 1,
    Support = 2,
    Assault = 3,
    Hide = 4,
    ChangePos = 5,
    Stationed = 6,
    Protect = 7,
}

public enum CheckTargetType
{
    /// <summary>
    /// Default is 999, far outside the 1 to 5 range of the concrete checks, so it cannot collide
    /// with a check numbered next in sequence.
    /// </summary>
    Default = 999,
    MinHp = 1,
    MainPlayer = 2,
    BodyType = 3,
    CallType = 4,
    Quality = 5,
}

public enum HatredType
{
    None = 0,
    Perception = 1,
    AttackToTarget = 2,
    Skill = 3,
    SkillToTarget = 4,
    Hurt = 5,
    /// <summary>
    /// Hurt by the unit: the configured Hurt threat.
    /// </summary>
    HurtByTarget = Hurt,
    HurtToTarget = 6,
}

public enum MoveAinmatorInputType
{
    Move = 1,
    crouch = 3,
    jump = 4,
    repel = 5,
    SpecialMove = 6,
    Fly = 7,
}

public enum MoveControlPolicy
{
    Default = 0,
    ExternalDisplacement = 1,
    ExternalCritical = 2,
}

public enum MoveOwner
{
    AIBehavior = 0,
    SkillAction = 1,
    External = 2,
}

/// <summary>
/// Levels step by 100 and compare numerically, so Critical (400) ranks above High (300).
/// </summary>
public enum MovePriority
{
    Low = 100,
    Normal = 200,
    High = 300,
    Critical = 400,
}

/// <summary>
/// Bundles who asks for movement control (owner kind and id), at what priority and policy, for at
/// most maxOwnerDurationMs milliseconds, with a free-text reason.
/// </summary>
public struct MoveControlRequest
{
    public MoveOwner owner;
    public int ownerId;
    public MovePriority priority;
    public MoveControlPolicy policy;
    public int maxOwnerDurationMs;
    public string reason;
}

public static class MtAniEvent
{
    /// <summary>
    /// Event names are case-sensitive strings, so any comparison against these must match exactly:
    /// atkBegin, not AtkBegin.
    /// </summary>
    public const string AtkBegin = "atkBegin";
    public const string AtkStart = "atkStart";
    public const string AtkEnd = "atkEnd";
    public const string AtkOver = "atkOver";
}

public static class NpcJumpState
{
    public const int JumpNone = 0;
    public const int JumpStart = 1;
}

public static class NpcSkillType
{
    public const int KuangBao = 1;
}

public enum OffMeshLinkMoveMethod
{
    None = -1,
    Jump = 2,
    SpecialJump = 8,
}

[System.Serializable]
public struct Point
{
    public Vector4 pos;
    public float needSec;
}
