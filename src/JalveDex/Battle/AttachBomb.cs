using JalveDex;
using UnityEngine;

/// <summary>
/// A bomb stuck on something (layer 30, where BobmMgr looks for bombs to set off): it explodes through the
/// room's BobmMgr when its time runs out or when another blast reaches it, and then is gone. A bomb being
/// cleaned away (m_bToClean) goes without exploding.
/// </summary>
public class AttachBomb : MonoBehaviour
{
    public const int ATTACH_BOMB_LAYER = 30;

    public bool m_IsDeath;
    public bool m_bToClean;
    /// <summary>Data of the unit that set the bomb.</summary>
    public TargetableObjectData m_pData;
    public TargetableObj m_pOwner;
    public int m_nBombID;
    public BobmParam m_pBobmParam;
    public DamageCfgParam m_pSkillDamage;

    private long m_nTimerID = -1;

    public void Init(int nBombID, TargetableObj pOwner, int nLifeMilSec, BobmParam bobmParam, DamageCfgParam pSkillDamage = null)
    {
        m_nBombID = nBombID;
        m_pOwner = pOwner;
        m_pData = pOwner.m_TargetableObjectData;
        m_pBobmParam = bobmParam ?? new BobmParam();
        m_pSkillDamage = pSkillDamage;
        gameObject.layer = ATTACH_BOMB_LAYER;
        pOwner.m_GamePlay.m_npcManager.OnAddAttachBomb(this);
        RestartBombTime(nLifeMilSec);
    }

    /// <summary>The bomb explodes nDelay ms from now (at once for 0 or less), whatever time it had.</summary>
    public void RestartBombTime(int nDelay)
    {
        if (m_IsDeath) return;
        var timer = m_pOwner != null && m_pOwner.m_GamePlay != null ? m_pOwner.m_GamePlay.m_timer : null;
        if (timer != null && m_nTimerID != -1) timer.Cancel(m_nTimerID);
        m_nTimerID = -1;
        if (nDelay <= 0 || timer == null)
        {
            OnDeath();
            return;
        }
        m_nTimerID = timer.DelayMilliseconds(nDelay, () =>
        {
            m_nTimerID = -1;
            OnDeath();
        });
    }

    /// <summary>
    /// Explodes (unless being cleaned away or its owner is gone) and is removed. It is marked dead first, so the
    /// blast's search for attached bombs does not set it off again.
    /// </summary>
    public void OnDeath()
    {
        if (m_IsDeath) return;
        m_IsDeath = true;
        var pGamePlay = m_pOwner != null ? m_pOwner.m_GamePlay : null;
        if (pGamePlay != null)
        {
            if (m_nTimerID != -1) pGamePlay.m_timer.Cancel(m_nTimerID);
            m_nTimerID = -1;
            pGamePlay.m_npcManager.OnRemoveAttachBomb(this);
            if (!m_bToClean && !Fun.IsDeath(m_pOwner))
                pGamePlay.m_bobmMgr.OnShow(m_nBombID, m_pOwner, transform.position, m_pSkillDamage, m_pBobmParam);
        }
        Destroy(gameObject);
    }
}
