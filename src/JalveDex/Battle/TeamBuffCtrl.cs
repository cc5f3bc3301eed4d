using System.Collections.Generic;
using JalveDex;

/// <summary>
/// The team buffs one unit gives its team: each is a FAETeamBuff holding its TeamBuffData.
/// </summary>
public class TeamBuffCtrl
{
    public TargetableObjectData m_pData;
    public readonly List<FAETeamBuff> m_szTeamBuff = new List<FAETeamBuff>();

    public TeamBuffCtrl(TargetableObjectData pData)
    {
        m_pData = pData;
    }

    /// <summary>
    /// Gives the team buff szParam (0: TeamBuffHelper.TeamType, 1..: buff ids) to every team member among the
    /// room's units; nFrom names the giver. Nothing is made when no unit is a member.
    /// </summary>
    public FAETeamBuff AddTeamBuff(int[] szParam, int nFrom)
    {
        var szCandidate = new List<TargetableObjectData>();
        foreach (var pObj in m_pData.m_pTargetableObj.m_GamePlay.m_szTargetableObjs)
        {
            if (pObj != null && pObj.m_TargetableObjectData != null) szCandidate.Add(pObj.m_TargetableObjectData);
        }
        var pFae = FAETeamBuff.Create(this, szParam, szCandidate, nFrom);
        if (pFae != null) m_szTeamBuff.Add(pFae);
        return pFae;
    }

    public void DelTeamBuff(FAETeamBuff pFae)
    {
        if (pFae == null || !m_szTeamBuff.Remove(pFae)) return;
        pFae.m_pTeamBuffData.Destroy();
    }

    public void ClearAll()
    {
        for (int i = m_szTeamBuff.Count - 1; i >= 0; i--)
        {
            DelTeamBuff(m_szTeamBuff[i]);
        }
    }
}
