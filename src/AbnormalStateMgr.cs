/*
 * Lazily created singleton entry point for abnormal states. It filters out -1 IDs, IDs with no
 * config row and dead entities, then forwards the call to the owner's AbnormalStateCtrl, which
 * does the actual work.
 */
using JalveDex;

/// <summary>
/// 异常状态管理器
/// </summary>
public class AbnormalStateMgr
{
    private static AbnormalStateMgr m_pInst = null;

    public static AbnormalStateMgr Inst
    {
        get
        {
            if (m_pInst == null)
            {
                m_pInst = new AbnormalStateMgr();
            }
            return m_pInst;
        }
    }

    /// <summary>
    /// Nothing happens if either entity is dead; otherwise each listed ID gets one lock on the
    /// owner, skipping -1 and IDs with no config row.
    /// </summary>
    public void AddStateLock(int[] szStateID, TargetableObjectData pFrom, TargetableObjectData pOwner)
    {
        if (Fun.IsDeath(pFrom)) return;
        if (Fun.IsDeath(pOwner)) return;
        int nStateLength = szStateID.Length;

        for (int i = 0; i < nStateLength; i++)
        {
            if (szStateID[i] == -1) continue;
            if (DRCPNAbnormalState.Get(szStateID[i]) == null) continue;

            //状态锁添加
            pOwner.m_pAbnormalStateCtrl.AddStateLock(szStateID[i]);
        }
    }

    /// <summary>
    /// Same filters as AddStateLock, with each valid ID releasing one lock.
    /// </summary>
    public void DelStateLock(int[] szStateID, TargetableObjectData pFrom, TargetableObjectData pOwner)
    {
        if (Fun.IsDeath(pFrom)) return;
        if (Fun.IsDeath(pOwner)) return;
        int nStateLength = szStateID.Length;

        for (int i = 0; i < nStateLength; i++)
        {
            if (szStateID[i] == -1) continue;
            if (DRCPNAbnormalState.Get(szStateID[i]) == null) continue;

            //状态锁移除
            pOwner.m_pAbnormalStateCtrl.DelStateLock(szStateID[i]);
        }
    }

    /// <summary>
    /// Refuses -1, unknown IDs, a dead source or owner, and owners still in the pre-online life
    /// stage; otherwise returns the controller's own result.
    /// </summary>
    public bool AddState(int nStateID, TargetableObjectData pFrom, TargetableObjectData pOwner)
    {
        if (nStateID == -1)                                     return false;
        if (DRCPNAbnormalState.Get(nStateID) == null)           return false;
        if (Fun.IsDeath(pFrom))                                 return false;
        if (Fun.IsDeath(pOwner))                                return false;
        if (pOwner.m_nLifeType == (int)EActorLifeType.上线之前)  return false;  //上线之前屏蔽异常状态

        if (!pOwner.m_pAbnormalStateCtrl.AddState(nStateID, pFrom)) return false;
        return true;
    }

    public bool DelState(int[] szStateID,  TargetableObjectData pOwner)
    {
        // Returns true only when every ID passes the checks in DelState(int); an ID that passes
        // but is not on the owner still counts as success.
        int nDelReslut = 0;
        int nLength = szStateID.Length;
        for (int i = 0; i < nLength; i++)
        {
            if (!DelState(szStateID[i], pOwner)) nDelReslut++;
        }
        return nDelReslut == 0;
    }


    public bool DelState(int nStateID, TargetableObjectData pOwner)
    {
        if (nStateID == -1) return false;
        if (DRCPNAbnormalState.Get(nStateID) == null) return false;
        if (Fun.IsDeath(pOwner)) return false;

        // The controller's result is ignored, so true means only that the checks passed.
        pOwner.m_pAbnormalStateCtrl.DelState(nStateID);
        return true;
    }

    /// <summary>
    /// 移除状态精华
    /// </summary>
    /// <param name="m_nStateType"></param>
    /// <param name="nCount"></param>
    public void JingHuaState(int m_nStateType, int nCount, TargetableObjectData pOwner)
    {
        // No death or null check is made here; the call goes straight to JingHua on the owner's
        // controller.
        pOwner.m_pAbnormalStateCtrl.JingHua(m_nStateType, nCount);
    }
}
