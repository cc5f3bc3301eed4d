/*
 * Defines skill codes and types: damage kinds, where a skill action came from, its phases,
 * condition, target-center, target-condition and ordering codes, movement modes and stop reasons.
 * It also defines SkillMoveStartRequest, which bundles the inputs for starting a skill move. Most
 * code sets are int constants in static classes, so they carry no type checking, and names in
 * different classes can collide.
 */
using Pb;
using UnityEngine;
using JalveDex;

public static class SkillActionDamageType
{
    /// <summary>
    /// The values 101–106 form one block and 202–203 another; 201 is not defined.
    /// </summary>
    public const int HURT = 101;
    public const int CURE = 102;
    public const int UPDATEVALUE = 103;
    public const int REAL = 104;
    public const int UPDATEBYATTR = 105;
    public const int CURE_SHIELD = 106;
    public const int UPDATEBYDPS = 202;
    public const int DPSADDHP = 203;
}

public enum SkillActionDoFromType
{
    None = 0,
    ZhuDong = 1,
    BeiDong = 2,
    EVENT = 3,
    OTHER = 4,
}

public enum SkillActionState
{
    None = 0,
    PreAction = 1,
    DoingAction = 2,
    LateAction = 3,
}

public delegate void SkillBombBackFunc(int damageValue, int ATKNum);

public static class SkillConditionType
{
    public const int NONE = 0;
    /// <summary>
    /// The names and values of the next three codes match SkillTagOrderType, but SUIJI differs: 4
    /// here and 0 there.
    /// </summary>
    public const int NOW_HP_NUM_MIN = 1;
    public const int NOW_HP_RATE_MIN = 2;
    public const int DISTANCE_MIN = 3;
    public const int SUIJI = 4;
    public const int CURPARTNER_ATK_MINHP_MINDIS = 7;
    /// <summary>
    /// Shares its name with SkillTagConditionType.CURRENT_BE_ATTACK but is 8 here and 201 there, so
    /// always qualify it with the class.
    /// </summary>
    public const int CURRENT_BE_ATTACK = 8;
}

public enum SkillGroupChildType
{
    none = 0,
    Big = 1,
    Small = 2,
    Passive = 3,
}

public enum SkillMoveMode
{
    /// <summary>
    /// Target is 0, so a default SkillMoveStartRequest uses Target mode.
    /// </summary>
    Target = 0,
    FixedPos = 1,
}

/// <summary>
/// A default instance has zero moveSpeed, zero repathIntervalMs and every bool false, so callers
/// must fill in the fields they need.
/// </summary>
public struct SkillMoveStartRequest
{
    public MoveControlToken controlToken;
    public SkillMoveMode mode;
    public JalveDex.Character owner;
    public JalveDex.TargetableObj target;
    public Vector3 fixedDestination;
    public float moveSpeed;
    public int repathIntervalMs;
    public float repathDistanceThreshold;
    public int moveState;
    public bool isNavMesh;
    public bool isFly;
    public bool trackTargetY;
    public bool useFixedPosNavMeshPath;
    public float cfgMoveDis;
    public float startTime;
}

public enum SkillMoveStopReason
{
    /// <summary>
    /// None is 0, so an unset reason reads as None.
    /// </summary>
    None = 0,
    ReachedDestination = 1,
    SustainTimeReached = 2,
    HitTarget = 3,
    BlockedByWall = 4,
    PathFailed = 5,
    OverDistance = 6,
    TargetLost = 7,
    InterruptedByHigherPriority = 8,
    ActionBreak = 9,
}

public static class SkillTagCenterType
{
    /// <summary>
    /// NOT_CENTER is 0, the value an unset int field holds.
    /// </summary>
    public const int NOT_CENTER = 0;
    public const int SKILL_OWNER = 1;
    public const int SKILL_TAG = 2;
    public const int SKILL_POS = 3;
}

public static class SkillTagConditionType
{
    /// <summary>
    /// Codes cluster in bands 1–19, 40, 50–51, 100–103, 200–206 and 301; 7 and 203 are unused.
    /// </summary>
    public const int LIFE_STATE = 1;
    public const int HAVE_STATEHELP = 2;
    public const int NO_STATEHELP = 3;
    public const int CALLNUM_BELOW = 4;
    public const int CALLNUM_EXCEED = 5;
    public const int HAVE_BUFF = 6;
    public const int NO_BUFF = 8;
    public const int HAVE_BUFF_FROM_OWNER = 9;
    public const int SKILL = 10;
    public const int CALLTYPE = 11;
    public const int HAS_CHAILDENTITY = 12;
    public const int MY_OWNER = 13;
    public const int OWNER_ISME = 14;
    public const int TARGETOBJID = 15;
    public const int NOT_TARGETOBJID = 16;
    public const int XINGTAI = 17;
    public const int IN_FIGHT = 18;
    public const int MONSTER_TYPE = 19;
    public const int WAIGUAID = 40;
    public const int IS_PARTNER = 50;
    public const int IS_PARTNER_CALL = 51;
    public const int HP_NUM_BELOW = 100;
    public const int HP_RATIO_BELOW = 101;
    public const int HP_NUM_EXCEED = 102;
    public const int HP_RATIO_EXCEED = 103;
    public const int CURRENT_ATTACK = 200;
    public const int CURRENT_BE_ATTACK = 201;
    public const int CURRENT_BE_MP_ATTACK = 202;
    public const int CURRENT_ON_TAGCANDO = 204;
    public const int CURRENT_ON_TAGCANDO_LINE = 205;
    public const int CURRENT_IS_SKILLENTITY = 206;
    public const int YING_MAINSKILL = 301;
}

public static class SkillTagOrderType
{
    /// <summary>
    /// SUIJI is 0, so an unset order code reads as SUIJI.
    /// </summary>
    public const int SUIJI = 0;
    public const int NOW_HP_NUM_MIN = 1;
    public const int NOW_HP_RATE_MIN = 2;
    public const int DISTANCE_MIN = 3;
    public const int ATTR_MAX = 4;
    public const int ATTR_MIN = 5;
    public const int NOW_HA_NUM_MIN = 6;
    public const int DEAD_TIMER_MIN = 7;
    public const int NOW_HA_RATE_MIN = 8;
    public const int NOW_HP_NUM_MAX = 9;
    public const int NOW_ORIENTATION = 10;
    public const int HatredMax = 11;
    public const int HatredMin = 12;
}

public enum SkillUseType
{
    none = 0,
    /// <summary>
    /// Throw and Ballistic share the value 1, so they are the same value: ToString gives one name
    /// only, and a switch cannot list both as cases.
    /// </summary>
    Throw = 1,
    Ballistic = 1,
    Ceate = 2,
}

public enum SpecialmoveStateType
{
    none = 0,
    AimMove = 1,
}
