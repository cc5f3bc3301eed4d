using JalveDex;

//团队BUFF
public class FAETeamBuff : FightActionEffectBase
{
    public TeamBuffData m_pTeamBuffData;

    public FAETeamBuff()
    {

    }
}
