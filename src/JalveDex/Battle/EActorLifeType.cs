/// <summary>
/// Where a unit is in its life (TargetableObjectData.m_nLifeType): units not yet online take no abnormal states.
/// </summary>
public enum EActorLifeType
{
    上线 = 0,
    上线之前 = 1,
}
