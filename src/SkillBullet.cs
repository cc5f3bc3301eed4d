/*
 * Skill projectile. It copies the skill into the base projectile parameters and builds
 * SkillProjectileData from SkillBulletParm, which carries the skill, the action, the attributes
 * and the owner. It then creates a networked entity with a Projectile_Action component, sets it
 * up, spawns it on the server and initialises the target.
 */
using UnityEngine;
using GHGameKit;
using Mirror;
using JalveDex;

/// <summary>
/// 技能子弹
/// </summary>
public class SkillBullet : TrueSync.BaseBullet
{
	public class SkillBulletParm : TrueSync.BulletParm
	{
		public SkillBase skill;
		public SActionParam skillActionPram;
		public SkillActionBase skillAction;
		public float shootSpeedPer = 1f;
		public bool ignoreOwnerCollision = false;
	}

	protected override TrueSync.ProjectilePram CreateProjectilePram(Vector3 startPos, Vector3 dir)
	{
		SkillBulletParm pram = GetPram<SkillBulletParm>();
		TrueSync.ProjectilePram projectilePram = base.CreateProjectilePram(startPos, dir);
		// The base parameters are built first, and then the skill from this bullet's parameters is
		// attached.
		projectilePram.skill = pram.skill;
		return projectilePram;
	}

	protected override TrueSync.ProjectileData CreateProjectileData(int pId, TrueSync.ProjectilePram projectilePram, TargetableObj target, Vector3 targetPos)
	{
		SkillBulletParm pram = GetPram<SkillBulletParm>();

		// The data gets a fresh serial id from the entity system instead of the pId passed in.
		SkillProjectileData projectileData = new SkillProjectileData(pram.skill, EntityExtension.GenerateSerialId(GameManager.Entity), projectileXml.m_EntityId, projectilePram);
		projectileData.SetSkillInfo(pram.skillAction);
		projectileData.SetWeaponUniqueId(pram.skill.m_pSkillData.sourceUniqueID);
		projectileData.SetInfo(pram.speedPercent, pram.rangeMax, pram.owner, target, targetPos, pram.damageLayer);
		projectileData.maxFlyDis = pram.maxFlyDis;
		// When the parameters carry no attributes, the skill data's projectile attributes for this
		// action's id are used.
		if (pram.attr == null)
		{
			projectileData.SetAttrObj(pram.skill.m_pSkillData.GetZiDanAttr(pram.skillAction.m_nActionId));
		}
		else
		{
			projectileData.SetAttrObj(pram.attr);
		}
		
		projectileData.SetSActionParam(pram.skillActionPram);
		projectileData.SetIgnoreOwnerCollision(pram.ignoreOwnerCollision);

		return projectileData;
	}
	
	protected override void CreateBulletComponent(TrueSync.ProjectileData projectileData)
	{
		SkillBulletParm pram = GetPram<SkillBulletParm>();
		
		SkillProjectileData projectileData2 = projectileData as SkillProjectileData;

		var netWorkEntity = CreateEntity(projectileData2.owner);
        netWorkEntity.transform.position = projectileData2.bornPoint;
        netWorkEntity.transform.localScale = Vector3.zero; //先缩放0，等服务器发送有效数据后再修改，避免在天上看到子弹
		netWorkEntity.Networkm_projectileData = projectileData; //服务器和个人客户端初始化  其他客户端创建时初始化
       
        // The component is given its skill and entity and initialised before NetworkServer.Spawn;
        // TargetInit is called only after the spawn.
        var snow = netWorkEntity.gameObject.GetOrAddComponent<Projectile_Action>();
		snow.SetSkill(pram.skillAction);
		snow.SetNetWorkEntity(netWorkEntity);
		snow.Init(projectileData2);
		NetworkServer.Spawn(netWorkEntity.gameObject);
		
        snow.projectileNetWorkEntity.TargetInit(projectileData2);  //客户端初始化
    }
}
