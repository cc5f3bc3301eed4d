/*
 * Holds integer settings for an object entity, unpacked by SetExtraParam from a list of int arrays
 * after the base class has handled the same parameter. Each setting comes from a fixed row and
 * column, so the list's layout is the contract between this class and whoever builds it.
 */
using System.Collections.Generic;
using JalveDex;

public class BlackHoleDustData : ObjectEntityData
{
    public override ObjectEntityType nType => ObjectEntityType.BlackHoleDust;
    public BlackHoleDustData(int entityId, int typeId) : base(entityId, typeId) { }

    public int m_nDurationTime { get; set; }
    public int m_nTargetId { get; set; }
    public int m_nTargetId2 { get; set; }
    public int m_nTargetId3 { get; set; }
    public int m_nExpendElementNumber { get; set; }
    public int m_nAttractTime { get; set; }
    public int m_nAttractSpeed { get; set; }
    public int m_nHurtInternal { get; set; }
    public int m_nHurtRadius { get; set; }
    public int[] m_szBuffId { get; set; }
    public int m_szEffectType { get; set; }
    public override void SetExtraParam(object pExtraParam)
    {
        base.SetExtraParam(pExtraParam);
        // If the parameter is not a List<int[]>, rInitData is null and the first index throws, so
        // callers must pass at least eight rows.
        List<int[]> rInitData = pExtraParam as List<int[]>;
        m_nDurationTime = rInitData[ 0 ][ 0 ];
        m_nTargetId = rInitData[ 1 ][ 0 ];
        // Row 1 needs three entries: {5, 6, 7} gives target ids 5, 6 and 7.
        m_nTargetId2 = rInitData[ 1 ][ 1 ];
        m_nTargetId3 = rInitData[ 1 ][ 2 ];
        m_nExpendElementNumber = rInitData[ 2 ][ 0 ];
        m_nAttractTime = rInitData[ 3 ][ 0 ];
        m_nAttractSpeed = rInitData[ 3 ][ 1 ];
        m_nHurtInternal = rInitData[ 4 ][ 0 ];
        m_nHurtRadius = rInitData[ 5 ][ 0 ];
        // The row array itself is kept, not copied, so later writes to that array show here too.
        m_szBuffId = rInitData[ 6 ];
        m_szEffectType = rInitData[ 7 ][ 0 ];
    }
}
