/*
 * Data for a continuous-damage entity: Init runs the base Init, then copies target id, interval,
 * buff ids, buff interval and position-centre effects from the skill action config. The interval
 * can be replaced afterwards, and damage-parameter capture falls back to a flag when the base call
 * throws.
 */
using System;
using JalveDex;

public class DamageContinueousData : ObjectEntityData
{
    protected int[][] szExtraParam;
    public bool m_bResolveDamageByTarget { get;private set; }
    public DamageContinueousData(int entityId, int typeId) : base(entityId, typeId) { }
    public override ObjectEntityType nType { get { return ObjectEntityType.DamageContinueous; } }
    public int m_nTagID { get; private set; }
    public int m_nCD { get; private set; }
    public int[] m_szBuff { get; private set; }
    public int m_nAddBuffInterval { get; private set; }
    public int[] m_szPosCenterEffect { get; private set; }

    public override void Init(int nSustaintime, TargetableObjectData pOwnerData, int[] szCallEntitySound, bool bIsEnemy, DRCPNSkillAction pSkillActionCfg, SkillBase pSkill)
    {
        base.Init(nSustaintime, pOwnerData, szCallEntitySound, bIsEnemy, pSkillActionCfg, pSkill);
        m_nTagID = m_pSkillActionCfg.m_nTargetId;
        m_nCD = m_pSkillActionCfg.m_nIntervalMilSec;
        m_szBuff = m_pSkillActionCfg.m_szBuffId;
        m_nAddBuffInterval = m_pSkillActionCfg.m_nBuffIntervalTime;
        m_szPosCenterEffect = m_pSkillActionCfg.m_szPosCenterEffect;
    }

    /// <summary>
    /// Call after Init, because Init overwrites m_nCD with the config interval.
    /// </summary>
    public void SetIntervalMilSec(int intervalMilSec)
    {
        m_nCD = intervalMilSec;
    }
    
    protected override DamageCfgParam CaptureSkillDamageParam()
    {
        try
        {
            return base.CaptureSkillDamageParam();
        }
        catch (Exception)
        {
            // Any exception from the base capture is swallowed, so callers get null and this flag,
            // which nothing here resets, marks that damage is resolved by target instead.
            m_bResolveDamageByTarget = true;
            return null;
        }
    }
}
