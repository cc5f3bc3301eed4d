using System.Collections.Generic;
using JalveDex;

//团队BUFF
public class FAETeamBuff : FightActionEffectBase
{
    public TeamBuffData m_pTeamBuffData;

    public FAETeamBuff()
    {

    }

    /// <summary>
    /// The team buff of a TeamBuffCtrl's owner: its team members among the candidates get the buffs of szParam.
    /// </summary>
    public static FAETeamBuff Create(TeamBuffCtrl pCtrl, int[] szParam, IEnumerable<TargetableObjectData> szCandidate, int nFrom)
    {
        if (szParam == null || szParam.Length < 2 || szCandidate == null) return null;
        var szMember = new List<TargetableObjectData>();
        foreach (var pTag in szCandidate)
        {
            if (TeamBuffHelper.CheckObjIsTeamMember(pCtrl.m_pData, pTag, (TeamBuffHelper.TeamType)szParam[0]) && !szMember.Contains(pTag))
                szMember.Add(pTag);
        }
        if (szMember.Count == 0) return null;
        return new FAETeamBuff { m_pTagData = pCtrl.m_pData, m_pTeamBuffData = new TeamBuffData(pCtrl, szParam, szMember, nFrom) };
    }
}
