/// <summary>
/// 光环
/// </summary>
public class FAEGuangHuan : FightActionEffectBase
{
    public int[] m_szGhParam;

    public FAEGuangHuan()
    {
    }
}
