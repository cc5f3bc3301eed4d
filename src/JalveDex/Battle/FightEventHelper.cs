using JalveDex;

/// <summary>
/// Names of the fight events and the calls that raise them on a unit.
/// </summary>
public static class FightEventHelper
{
    public enum FightEventFormType
    {
        None = 0,
        Run_Start,
        Run_Stop,
        SkillCheckCanDo,
        SkillRefractEnd,
        WeaponChanged,
        PlayerMoveDistance,
    }

    public static string GetEventName(EventType type)
    {
        return "FightEvent_" + type;
    }

    public static string GetEventName(FightEventFormType type)
    {
        return "FightEventForm_" + type;
    }

    public static void ExecuteSkillEvent(FightEventFormType type, TargetableObjectData pData, object pSkillInfo)
    {
        if (pData == null) return;
        var pParam = new FightEventParamObj(pData) { m_bHasOtherParm = pSkillInfo != null, m_pOtherParm = pSkillInfo };
        SynEventHandler.ExecuteEvent(pData, GetEventName(type), pParam);
    }

    public static void ExecuteWeaponEvent(FightEventFormType type, TargetableObjectData pData, FEPWeapon pParam)
    {
        if (pData == null) return;
        SynEventHandler.ExecuteEvent<FightEventParamObj>(pData, GetEventName(type), pParam);
    }

    /// <summary>The player moved another step of a moving skill: which skill and action, how many steps, how far.</summary>
    public static void ExecutePlayerMoveDistanceEvent(TargetableObjectData pData, int nSkillID, int nActionID, int nCount, int nStepCm, float fDistance)
    {
        if (pData == null) return;
        var pParam = new FightEventParamObj(pData)
        {
            m_bHasOtherParm = true,
            m_pOtherParm = new[] { nSkillID, nActionID, nCount, nStepCm, (int)(fDistance * 100) },
        };
        SynEventHandler.ExecuteEvent(pData, GetEventName(FightEventFormType.PlayerMoveDistance), pParam);
    }
}
