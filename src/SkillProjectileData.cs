/*
 * Projectile data for the TrueSync projectile system. SkillProjectileData carries the skill that
 * fired it, plus the action, action config and action parameters that the setters fill in after
 * construction. WeaponProjectileData tags each bullet with the batch id of the shot that fired it.
 */
using UnityEngine;
using JalveDex;

/// <summary>
/// 技能投射物数据：带发射它的技能和技能行为
/// </summary>
public class SkillProjectileData : TrueSync.ProjectileData
{
    public SkillBase m_pSkill;
    public SkillActionBase m_pSkillAction;
    public DRCPNSkillAction m_pSkillActionCfg;
    public SActionParam m_pActionParam;
    public bool m_bIgnoreOwnerCollision;

    public SkillProjectileData(int id, int entityId) : base(id, entityId)
    {
    }

    public SkillProjectileData(SkillBase skill, int id, int entityId, TrueSync.ProjectilePram pram) : base(id, entityId)
    {
        m_pSkill = skill;
    }

    public void SetSkillInfo(SkillActionBase skillAction)
    {
        m_pSkillAction = skillAction;
        // The config is read from the action, so the action passed in must not be null.
        m_pSkillActionCfg = skillAction.m_pActionCfg;
    }

    public void SetSActionParam(SActionParam param)
    {
        m_pActionParam = param;
    }

    public void SetIgnoreOwnerCollision(bool ignore)
    {
        m_bIgnoreOwnerCollision = ignore;
    }
}

/// <summary>
/// 武器投射物数据：同一次射击的一批子弹共用批次号
/// </summary>
public class WeaponProjectileData : TrueSync.ProjectileData
{
    public int projectileBatchId;

    public WeaponProjectileData(int id, int entityId) : base(id, entityId)
    {
    }

    public WeaponProjectileData(int id, int entityId, TrueSync.ProjectilePram pram, int batchId) : base(id, entityId)
    {
        projectileBatchId = batchId;
    }
}
