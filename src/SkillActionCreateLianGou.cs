/*
 * Builds the data for a skill entity attached to its owner and spawns a matching networked entity
 * on the server. The data is initialised with a stay time of 0 and parented to the owner's
 * configured attach point, and it receives the action's extra parameter string. The entity is
 * placed at the owner's position, given ObjectEntity and LianGouCtrl components and spawned.
 * TargetInit is called last with the owner's network id, the skill key and the data's position and
 * scale. Nothing here catches exceptions.
 */
using Mirror;
using UnityEngine;
using JalveDex;

public class SkillActionCreateLianGou : SkillActionBase
{
    public override void OnStart(Character pOwner, SkillBase pSkill, DRCPNSkillAction ActionCfg, SActionParam param)
    {
        base.OnStart(pOwner, pSkill, ActionCfg, param);

        bool friend = !Force.IsUserFriend(m_pOwner.GetForceType());
        LianGouData objectEntityData = new LianGouData(EntityExtension.GenerateSerialId(GameManager.Entity), m_pActionCfg.m_nEntityId);
        objectEntityData.Init(0, m_pOwner.m_TargetableObjectData, null, friend, m_pActionCfg, m_pSkill);
        // m_nAttachId picks the owner attach point the data follows.
        objectEntityData.SetParentObj(m_pOwner.m_TargetableObjectData, m_pActionCfg.m_nAttachId);
        objectEntityData.SetSkillAction(this);
        objectEntityData.SetExtraParam(m_pActionCfg.m_szEntityParam);
        objectEntityData.Scale = m_sParam.m_pEntityScale;

        ActionLianGouNetEntity entity = CreateEntity(m_pOwner);
        // The entity is placed at the owner's position, while TargetInit below receives the data's
        // Position.
        entity.transform.position = m_pOwner.transform.position;
        entity.transform.localScale = m_sParam.m_pEntityScale;

        ObjectEntity objectEntity = entity.gameObject.AddComponent<ObjectEntity>();
        var entityCtrl = entity.gameObject.AddComponent<LianGouCtrl>();
        entityCtrl.Init(objectEntity, objectEntityData);
        NetworkServer.Spawn(entity.gameObject);

        // Called after Spawn, so the entity already exists on the network when its init values are
        // passed.
        entity.TargetInit(m_pOwner.skillControllerNetwork.netId, m_pSkill.m_pSkillKey, netId, objectEntityData.Position, objectEntityData.Scale);
    }

    private ActionLianGouNetEntity CreateEntity(Character owner)
    {
        ActionLianGouNetEntity entity = owner.m_GamePlay.m_entityManager.CreateSkillActionEntity<ActionLianGouNetEntity>("ActionLianGouNetEntity");
        return entity;
    }
}
