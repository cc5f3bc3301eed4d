/*
 * Two BaseProjectile kinds that differ in how a hit is settled. Projectile_Action builds skill
 * damage from its SkillProjectileData's action config and hands it to that skill.
 * Projectile_Bullet packs the hit into a ProjectileInfo and passes it to BattleCtrl together with
 * the owner and attributes.
 */
using JalveDex;
using TrueSync;

/// <summary>
/// 技能投射物：命中时按发射它的技能行为结算伤害
/// </summary>
public class Projectile_Action : BaseProjectile
{
    private SkillActionBase m_pSkillAction;
    /// <summary>
    /// A single param object is reused for every hit, which is why it is cleared before each use.
    /// </summary>
    private readonly DoSkillDamageParam m_pDamageParam = new DoSkillDamageParam();

    public void SetSkill(SkillActionBase skillAction)
    {
        m_pSkillAction = skillAction;
    }

    public void Init(SkillProjectileData data)
    {
        InitData(data);
    }

    protected override void OnHitTarget(TargetableObj target, TSHit tsHit)
    {
        // The cast only holds when the data came in as SkillProjectileData, as Init passes it; any
        // other data type makes the cast throw.
        var data = (SkillProjectileData)m_pData;
        var skill = data.m_pSkill;
        // Without a skill or an action config, the hit deals no damage.
        if (skill == null || data.m_pSkillActionCfg == null) return;
        m_pDamageParam.Clear();
        m_pDamageParam.skillDamage = data.m_pSkillActionCfg.GetDamageCfgParam(data.owner?.m_TargetableObjectData, target.m_TargetableObjectData);
        // A config that yields no damage entry for this owner and target skips the hit entirely.
        if (m_pDamageParam.skillDamage == null) return;
        m_pDamageParam.skillDamage.m_pDamagePos = tsHit.m_HitPoint;
        m_pDamageParam.pDamageCenterPos = tsHit.m_HitPoint;
        m_pDamageParam.nSkillActionID = data.m_pSkillActionCfg.m_nID;
        m_pDamageParam.sFrom = "Projectile_Action";
        if (data.m_pActionParam != null)
            m_pDamageParam.pDamageNumParam = data.m_pActionParam.m_pOnceSkillDamageParam;
        skill.DOSkillDamge(m_pDamageParam, target);
    }
}

/// <summary>
/// 武器子弹：命中按武器伤害结算
/// </summary>
public class Projectile_Bullet : BaseProjectile
{
    public void InitBulletComponent(ProjectileData data)
    {
        InitData(data);
    }

    protected override void OnHitTarget(TargetableObj target, TSHit tsHit)
    {
        var info = new ProjectileInfo
        {
            m_nID = m_pData.projectileXmlData.Id,
            sourceUniqueID = m_pData.weaponUniqueId,
            m_nProjectileId = m_pData.Id,
            nBodyPart = tsHit.m_pHurtCheck != null ? tsHit.m_pHurtCheck.damagePart : DamagePart.Body,
            m_FlyDir = flySpeed.normalized,
            m_HitPoint = tsHit.m_HitPoint,
            m_Dis = tsHit.m_nDistance,
            BulletId = m_pData.Id,
            m_TempAttrData = m_pData.m_TempAttrData,
        };
        // Hands the hit to the battle logic along with the projectile's owner and the data's
        // m_pAttr.
        BattleCtrl.OnBulletAttAck(m_pData.owner, target, info, m_pData.m_pAttr);
    }
}
