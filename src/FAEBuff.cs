/// <summary>
/// 加BUff
/// </summary>
public class FAEBuff : FightActionEffectBase
{
    public int[] m_szBuffID;

    public FAEBuff()
    {
    }
}
