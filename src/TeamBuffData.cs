/*
 * Applies a set of buffs to every member of a team and keeps that set in step as members join or
 * leave and as the stack count changes. The constructor reads the team type from the first
 * parameter, buffs each given member once, then subscribes revive, fall and death handlers on the
 * owner's gameplay broker. Destroy strips the buffs from current members and unsubscribes. Revived
 * members who pass the team check get the buffs at the current count, while fallen or dead members
 * are only dropped from the list.
 */
using System.Collections.Generic;
using JalveDex;
using TrueSync;

public class TeamBuffData
{
    private TeamBuffHelper.TeamType m_nType;
    private int m_nFromID;

    /// <summary>
    /// Index 0 holds the team type; each later entry is a buff ID applied to members.
    /// </summary>
    private int[] m_szParam;
    private List<TargetableObjectData> m_szMember;

    private TeamBuffCtrl m_pCtrl;

    /// <summary>
    /// One BufffValue is reused by every AddBuff call; its add-element count is overwritten before
    /// each batch.
    /// </summary>
    private BufffValue m_BuffValue;

    public int m_nCeng { get; private set; }

    //szParam 0:type 1-:buff
    public TeamBuffData(TeamBuffCtrl pCtrl, int[] szParam, List<TargetableObjectData> szMember, int nFrom)
    {
        m_pCtrl = pCtrl;

        m_nType = (TeamBuffHelper.TeamType)szParam[0];
        m_szParam = szParam;
        m_szMember = szMember;
        m_nFromID = nFrom;

        m_nCeng = 1;
        m_BuffValue = new BufffValue();

        // The member list must hold at least one entry, since its first element is indexed here.
        var game = GamePlay.GetOwner(m_szMember[0].m_pTargetableObj.gameObject).m_game;
        
        int i = 0;
        int nCount = m_szMember.Count;
        for(; i < nCount; i++)
        {
            AddBuff(m_szMember[i],1);
        }

        GamePlay _eventBroker = m_pCtrl.m_pData.m_pTargetableObj.m_GamePlay;

        // Destroy must unregister on this same broker with these same handlers.
        SynEventHandler.RegisterEvent<FightEventParamObj>(_eventBroker, FightEventHelper.GetEventName(EventType.ActorRevive), OnFightEventRevive);
        SynEventHandler.RegisterEvent<FightEventParamObj>(_eventBroker, FightEventHelper.GetEventName(EventType.ActorFall), OnFightEventFall);
        SynEventHandler.RegisterEvent<FightEventParamObj>(_eventBroker, FightEventHelper.GetEventName(EventType.ActorDeath), OnFightEventDeath);
    }

    public void Destroy()
    {
        int i = 0;
        int nCount = m_szMember.Count;
        for(; i < nCount; i++)
        {
            DelBuff(m_szMember[i]);
        }

        GamePlay _eventBroker = m_pCtrl.m_pData.m_pTargetableObj.m_GamePlay;

        SynEventHandler.UnregisterEvent<FightEventParamObj>(_eventBroker, FightEventHelper.GetEventName(EventType.ActorRevive), OnFightEventRevive);
        SynEventHandler.UnregisterEvent<FightEventParamObj>(_eventBroker, FightEventHelper.GetEventName(EventType.ActorFall), OnFightEventFall);
        SynEventHandler.UnregisterEvent<FightEventParamObj>(_eventBroker, FightEventHelper.GetEventName(EventType.ActorDeath), OnFightEventDeath);
    }

    #region event

    public void AddTeamMember(TargetableObjectData pTagData)
    {
        // Objects failing the team check for this team type are ignored.
        if (!TeamBuffHelper.CheckObjIsTeamMember(m_pCtrl.m_pData, pTagData, m_nType)) return;

        m_szMember.Add(pTagData);
        // Newcomers get the full current count at once: with m_nCeng at 3, a revived member
        // receives an add count of 3.
        AddBuff(pTagData, m_nCeng);
    }

    public void OnFightEventFightObjCreate(FightEventParamObj pEventParam)
    {
        AddTeamMember(pEventParam.m_pEventTag);
    }

	public void OnFightEventRevive(FightEventParamObj pEventParam)
	{
        AddTeamMember(pEventParam.m_pEventTag);
	}

    public void OnFightEventFall(FightEventParamObj pEventParam)
    {
        m_szMember.Remove(pEventParam.m_pEventTag);
    }

    public void OnFightEventDeath(FightEventParamObj pEventParam)
    {
        m_szMember.Remove(pEventParam.m_pEventTag);
    }

    #endregion

    #region 

    private void AddBuff(TargetableObjectData pMember,int nCeng)
    {
        m_BuffValue.m_nAddElementNum = nCeng;

        // Starts at 1 because index 0 is the team type, not a buff ID.
        for(int i = 1,nCount = m_szParam.Length; i < nCount; i++)
        {
            BuffMgr.Inst.AddBuff(m_szParam[i], pMember, m_pCtrl.m_pData, new int[]{12, m_nFromID, 0}, m_BuffValue, true, false);
        }
    }

    private void DelBuff(TargetableObjectData pMember)
    {
        for(int i = 1, nCount = m_szParam.Length; i < nCount; i++)
        {
            BuffIDKey pIDKey = new BuffIDKey(m_szParam[i], 0);
            BuffMgr.Inst.DelBuff(pIDKey, pMember);
        }
    }

    public void ChangeCeng(int nAddCeng)
    {
        // Members receive only the change, not the total: 2 plus 1 gives 3 and each member gets
        // AddBuff with 1, while 2 minus 2 gives 0 and tears everything down.
        m_nCeng += nAddCeng;

        if (m_nCeng <= 0)
        {
            Destroy();
        }
        else
        {
            for(int i = 0, nCount = m_szMember.Count; i < nCount; i++)
            {
                AddBuff(m_szMember[i], nAddCeng);
            }
        }
    }

    #endregion
}
