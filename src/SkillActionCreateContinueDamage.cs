/*
 * Creates a server-spawned, timed damage-over-time entity for a skill action. OnStart resolves the
 * tick interval, builds a DamageContinueousData, creates the networked entity, adds an
 * ObjectEntity and DamageContinueousCtrl to it, and then spawns it through Mirror. Each phase
 * first records a stage label. If any phase throws, ForceFinishOnStart logs that stage, hides the
 * data, destroys whatever entity exists and ends the action. ShouldDestroyOnOwnerDeath reads a
 * per-action config flag and overrides it when the stay time could not end the entity.
 */
using Mirror;
using UnityEngine;
using JalveDex;

public class SkillActionCreateContinueDamage : SkillActionBase
{
    /// <summary>
    /// Private config key read through GetPrivateIntValue. A missing key counts as 1.
    /// </summary>
    private const string DestroyOnOwnerDeathKey = "m_nDestroyOnOwnerDeath";
    private int m_nIntervalMilSec = 0;

    public override void OnStart(Character pOwner, SkillBase pSkill, DRCPNSkillAction ActionCfg, SActionParam param)
    {
        base.OnStart(pOwner, pSkill, ActionCfg, param);

        ActionContinueDamageEntity entity = null;
        DamageContinueousData objectEntityData = null;
        var stage = "resolve interval";

        try
        {
            // The configured interval may be an expression reference; if TryGetExpression resolves
            // it against the owner's data, the evaluated value is truncated to int and replaces
            // the raw number.
            m_nIntervalMilSec = m_pActionCfg.m_nIntervalMilSec;
            if (ExpressionHelper.TryGetExpression(m_nIntervalMilSec, out var expressionValue, m_pOwner.m_TargetableObjectData))
            {
                m_nIntervalMilSec = (int)expressionValue;
            }

            // The flag is the negation of IsUserFriend for the owner's force, and the same value
            // goes to both the data and the network entity.
            bool friend = !Force.IsUserFriend(m_pOwner.GetForceType());
            var pos = pTagPos;

            stage = "init continuous damage data";
            objectEntityData = new DamageContinueousData(EntityExtension.GenerateSerialId(GameManager.Entity), m_pActionCfg.m_nEntityId);
            objectEntityData.Init(m_pActionCfg.m_nStayMilSec, m_pOwner.m_TargetableObjectData, null, friend, m_pActionCfg, m_pSkill);
            objectEntityData.SetIntervalMilSec(m_nIntervalMilSec);
            objectEntityData.SetSkillAction(this);
            objectEntityData.SetDestroyOnOwnerDeath(ShouldDestroyOnOwnerDeath());
            // Per-axis product of the param scale and a uniform target-range factor, e.g. (1,2,1)
            // with factor 1.5 gives (1.5,3,1.5).
            objectEntityData.Scale = Vector3.Scale(m_sParam.m_pEntityScale, SkillDamageRangeHelper.GetScaleByTargetRange(m_pOwner.m_TargetableObjectData, m_pSkill, m_pActionCfg.m_nTargetId) * Vector3.one);
            objectEntityData.Position = pos;
            objectEntityData.Rotation = m_pOwner.transform.rotation;

            stage = "create network entity";
            entity = CreateEntity(m_pOwner);
            // Transform and init data are set before NetworkServer.Spawn, so the spawn carries
            // these values.
            entity.transform.position = objectEntityData.Position;
            entity.transform.rotation = objectEntityData.Rotation;
            entity.transform.localScale = objectEntityData.Scale;
            entity.SetInitData(m_pOwner.skillControllerNetwork.netId, m_pSkill.m_pSkillKey, netId, m_pActionCfg.m_nID, m_pActionCfg.m_nEntityId, m_pActionCfg.m_nStayMilSec, objectEntityData.m_bDestroyOnOwnerDeath, friend, (int)objectEntityData.m_nDoFromType);

            ObjectEntity objectEntity = entity.gameObject.AddComponent<ObjectEntity>();
            var entityCtrl = entity.gameObject.AddComponent<DamageContinueousCtrl>();

            stage = "init continuous damage ctrl";
            entityCtrl.Init(objectEntity, objectEntityData);

            stage = "spawn network entity";
            NetworkServer.Spawn(entity.gameObject);
        }
        catch (System.Exception ex)
        {
            // Passes whichever of entity and data were assigned before the throw; either may still
            // be null.
            ForceFinishOnStart(ex, entity, objectEntityData, stage);
        }
    }

    private void ForceFinishOnStart(System.Exception e, ActionContinueDamageEntity entity, DamageContinueousData objectEntityData, string stage)
    {
        Debug.LogError($"[SkillActionCreateContinueDamage] force finish to avoid stuck. stage={stage}, skillId={m_pSkill?.m_nSkillId}, " +
            $"actionId={m_pActionCfg?.m_nID}, entityId={m_pActionCfg?.m_nEntityId}, exception={e}");

        // Runs before the entity is destroyed; the null check covers a failure while resolving the
        // interval, before the data exists.
        objectEntityData?.OnEntityHide();
        DestroyCreatedEntity(entity);
        // Zeroing the sustain time and clearing IsReadyIng ends the action, so the skill does not
        // wait on an entity that never started.
        m_nSustaintime = 0;
        IsReadyIng = false;
    }

    private void DestroyCreatedEntity(ActionContinueDamageEntity entity)
    {
        if (entity == null) return;
        // A non-zero netId means Spawn already ran, so clients must also be told to destroy it.
        // Otherwise only the local object is removed.
        if (entity.netId != 0) NetworkServer.Destroy(entity.gameObject);
        else Object.Destroy(entity.gameObject);
    }

    private ActionContinueDamageEntity CreateEntity(Character owner)
    {
        ActionContinueDamageEntity entity = owner.m_GamePlay.m_entityManager.CreateSkillActionEntity<ActionContinueDamageEntity>("ActionContinueDamageEntity");

        return entity;
    }

    private bool ShouldDestroyOnOwnerDeath()
    {
        var destroyOnOwnerDeath = m_pActionCfg.GetPrivateIntValue(DestroyOnOwnerDeathKey, 1) != 0;
        // A flag of 0 with stay 3000 returns false, but a flag of 0 with stay 0 is logged and
        // returns true.
        if (!destroyOnOwnerDeath && m_pActionCfg.m_nStayMilSec <= 0)
        {
            Debug.LogError($"[SkillActionCreateContinueDamage] {DestroyOnOwnerDeathKey}=0 requires m_nStayMilSec > 0. Force owner-death cleanup. " +
                $"skillId={m_pSkill?.m_nSkillId}, actionId={m_pActionCfg?.m_nID}, stayMilSec={m_pActionCfg?.m_nStayMilSec}");
            return true;
        }

        return destroyOnOwnerDeath;
    }
}
