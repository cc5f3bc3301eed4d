namespace JalveDex
{
    /// <summary>
    /// 技能来源（技能组、子弹词条、buff…）
    /// </summary>
    public enum SkillFromType
    {
        none = 0,
        Main = 1,
        SkillGroupBig = 2,
        SkillGroupSmall = 3,
        BulletEntry = 4,
        BUFF = 5,
    }
}

/// <summary>
/// 技能按键指令类型
/// </summary>
public enum SkillCmdType
{
    None = 0,
    ChargeEnergy = 1,
    ChargePower = 2,
}

/// <summary>
/// 技能按键操作
/// </summary>
public enum SkillButtonType
{
    ButtonTouch = 0,
    ButtonTouchEnd = 1,
    ButtonLongPress = 2,
    ButtonLongPressEnd = 3,
}

/// <summary>
/// 技能实体种类
/// </summary>
public enum ObjectEntityType
{
    ObjectEntity = 0,
    DamageContinueous = 1,
    LianGou = 2,
    BlackHoleDust = 3,
    AttractArea = 4,
}

/// <summary>
/// 技能运行状态
/// </summary>
public enum EFSMState
{
    Exit = 0,
    Enter = 1,
    Update = 2,
}

/// <summary>
/// 技能属性（技能数据上的属性 id）
/// </summary>
public enum SkillAttType
{
    range = 702,
}

/// <summary>
/// 常量属性 id
/// </summary>
public enum EConstValue
{
    E_SKILL_CD = 700,
}

/// <summary>
/// 附加属性 id
/// </summary>
public enum EMATTACHPROPERTY
{
    RANGEMOVE = 701,
}

/// <summary>
/// 统计属性 id
/// </summary>
public enum CollectAttrType
{
    E_MPlayerMoveDistRangePer = 703,
    E_PLAYER_SKILL_MOVE_SPEED_REDUCE_PER = 704,
}
