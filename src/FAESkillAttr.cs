/// <summary>
/// 技能参数
/// </summary>
public class FAESkillAttr : FightActionEffectBase
{
    public int[] m_szAttr;

    public FAESkillAttr()
    {
    }
}
