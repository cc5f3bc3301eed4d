//修改当前的技能CD
public class FAEChangeCurPartnerCD : FightActionEffectBase
{
    /// <summary>
    /// This rate is the only data the effect adds, and the class has no logic of its own.
    /// </summary>
    public int m_nCDRate;

    public FAEChangeCurPartnerCD()
    {
    }
}
