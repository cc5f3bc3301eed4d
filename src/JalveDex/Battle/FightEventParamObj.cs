using JalveDex;
using UnityEngine;

/// <summary>
/// What a fight event is about: the unit it happened to, where, the source's unique id, and one extra value.
/// </summary>
public class FightEventParamObj
{
    public TargetableObjectData m_pEventTag;
    public Vector3 m_pEventPos;
    public int m_nUniqueID;
    public bool m_bHasOtherParm;
    public object m_pOtherParm;

    public FightEventParamObj(TargetableObjectData pEventTag)
    {
        m_pEventTag = pEventTag;
    }
}

/// <summary>A hit's event: the damage it did.</summary>
public class FEPBattle : FightEventParamObj
{
    public DamageInfo_C m_pDamageInfo;

    public FEPBattle(TargetableObjectData pEventTag) : base(pEventTag)
    {
    }
}

/// <summary>A weapon's event: which weapon slot.</summary>
public class FEPWeapon : FightEventParamObj
{
    public int m_nWeaponIndex;

    public FEPWeapon(TargetableObjectData pEventTag, int nWeaponIndex) : base(pEventTag)
    {
        m_nWeaponIndex = nWeaponIndex;
    }
}
