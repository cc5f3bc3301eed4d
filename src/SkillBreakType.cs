/// <summary>
/// Integer codes for why a skill was interrupted. Values are compared as ints, so existing numbers
/// must not be reused or renumbered.
/// </summary>
public class SkillBreakType
{
    //打断
    public const int COMMON = 0; //通用打断   

    public const int FALL = 1; //到达一定高度   

    public const int DEAD = 2; //角色死亡

    public const int TAG_DEAD = 3; //TAG 死亡

    public const int AI_END = 4; //AI 异常

    public const int Del = 5; //譬如到达一定时间

    public const int DunPai = 6; //盾牌打断

    public const int EVENT = 7; //事件打断

    public const int Cancle = 8; //角色主动取消

    public const int EntityDestroy = 9; //所属实体对象被销毁

    public const int ChangeXingTai = 10;//改变形态
}
