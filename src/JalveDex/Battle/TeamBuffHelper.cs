using JalveDex;
using TrueSync;

/// <summary>
/// Who a team buff reaches (TeamBuffData's param 0).
/// </summary>
public static class TeamBuffHelper
{
    public enum TeamType
    {
        /// <summary>Every living unit of the owner's side.</summary>
        All = 0,
        /// <summary>The players of the owner's side.</summary>
        Partner = 1,
        /// <summary>The other units of the owner's side.</summary>
        NotPartner = 2,
        /// <summary>The owner's side but not the owner.</summary>
        Other = 3,
    }

    public static bool CheckObjIsTeamMember(TargetableObjectData pOwner, TargetableObjectData pTag, TeamType nType)
    {
        if (pOwner == null || pTag == null) return false;
        if (BattleCtrl.checkIfDead(pTag)) return false;
        var pOwnerObj = pOwner.m_pTargetableObj;
        var pTagObj = pTag.m_pTargetableObj;
        if (pOwnerObj == null || pTagObj == null) return false;
        if (!Force.GetForce(pOwnerObj.GetForceType(), pTagObj.GetForceType())) return false;

        switch (nType)
        {
            case TeamType.Partner: return pTagObj is Partner;
            case TeamType.NotPartner: return !(pTagObj is Partner);
            case TeamType.Other: return pTag != pOwner;
            default: return true;
        }
    }
}
