/*
 * Carries data between skill actions: an optional point or list of points, a start point,
 * direction angles and a damage rate, each paired with a has-flag. It also holds targets, the aim
 * context and many loosely related fields that callers fill in. The setters write a value and its
 * flag together, so an unset value can be told apart from one that really is zero.
 */
using System.Collections.Generic;
using UnityEngine;
using JalveDex;

/// <summary>
/// 一次技能伤害的计数参数（多段伤害共用）
/// </summary>
public class OnceSkillDamageParam
{
}

/// <summary>
/// 技能行为之间传递的参数：位置、目标、来源
/// </summary>
public class SActionParam
{
    public ActionParamFromType m_nFromType;

    public bool m_bHasPos { get; private set; }
    public Vector3 Pos { get; private set; }
    public bool m_bHasPosList { get; private set; }
    public Vector3[] PosList { get; private set; }
    public bool m_bHasStartPos { get; private set; }
    public Vector3 StartPos { get; private set; }
    public bool m_bHasDirEulerAngles { get; private set; }
    public Vector3 DirEulerAngles { get; private set; }
    public bool m_bHasDamageRate { get; private set; }
    public int m_nDamageRate;

    public SkillAimContext m_pAimContext;
    public List<TargetableObj> m_szTagObj;
    public Vector3 m_pEntityScale = Vector3.one;
    public FightEventParamObj m_pEventParamObj;
    public OnceSkillDamageParam m_pOnceSkillDamageParam;
    public ObjectEntityData m_pObjectEntityData;
    public Projectile_Action m_Projectile_Action;
    public ProjectileInfo projectileInfo;
    public List<TargetableObj> m_szCallObj;
    public List<TargetableObj> m_szCurCallTag;
    public NpcEntityParam m_NpcParam;
    public int m_nUniqueID;
    public int m_nWarnAreaId;
    public int m_nDamageNum;
    public int m_nExtraCallNum;
    public int m_nBossSkillDir;
    public float m_fEffectExtraScale = 1f;
    public bool m_IgnorePreAcs;
    public bool m_bIsMoveByForward;

    public SActionParam(ActionParamFromType fromType)
    {
        m_nFromType = fromType;
    }

    /// <summary>
    /// Setting a single point drops any earlier list, so Pos and PosList never disagree. Returns
    /// this so calls can be chained.
    /// </summary>
    public SActionParam SetPos(Vector3 pos)
    {
        Pos = pos;
        m_bHasPos = true;
        m_bHasPosList = false;
        PosList = null;
        return this;
    }

    /// <summary>
    /// A list also sets Pos to its first element, so [A, B] gives Pos = A with both flags on. A
    /// null list clears only the list flag and leaves any earlier Pos. An empty list sets the list
    /// flag without touching Pos.
    /// </summary>
    public SActionParam SetPosList(Vector3[] posList)
    {
        PosList = posList;
        m_bHasPosList = posList != null;
        if (posList != null && posList.Length > 0)
        {
            Pos = posList[0];
            m_bHasPos = true;
        }
        return this;
    }

    /// <summary>
    /// Clears only the point and list. StartPos, direction and damage rate keep their values and
    /// flags.
    /// </summary>
    public void ClearPos()
    {
        m_bHasPos = false;
        m_bHasPosList = false;
        Pos = Vector3.zero;
        PosList = null;
    }

    public void SetStartPos(Vector3 pos)
    {
        StartPos = pos;
        m_bHasStartPos = true;
    }

    public void SetDirEulerAngles(Vector3 angles)
    {
        DirEulerAngles = angles;
        m_bHasDirEulerAngles = true;
    }

    public void SetDamageRate(int rate)
    {
        m_nDamageRate = rate;
        m_bHasDamageRate = true;
    }

    public void SetAimContext(SkillAimContext aimContext)
    {
        m_pAimContext = aimContext;
    }
}
