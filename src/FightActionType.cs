/// <summary>
/// 战斗动作类型 
/// </summary>
public class FightActionType
{
    /// <summary>
    /// 加BUFF
    /// </summary>
    public const int BUFF = 1;

    /// <summary>
    /// 释放技能
    /// </summary>
    public const int SKILL_ACTION = 13;
}
