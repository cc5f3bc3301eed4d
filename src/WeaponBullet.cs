/*
 * Weapon projectile. It builds WeaponProjectileData from WeaponBulletParm, attaches a copy of the
 * owner's pending next-shot attributes and registers the projectile under its batch id with the
 * owner. It then creates a networked entity with a Projectile_Bullet component, initialises it,
 * spawns it on the server and calls TargetInit.
 */
using GHGameKit;
using Mirror;
using UnityEngine;
using JalveDex;

/// <summary>
/// 武器切换子弹，枪口激发
/// </summary>
public class WeaponBullet : TrueSync.BaseBullet
{
	public class WeaponBulletParm : TrueSync.BulletParm
	{
		public TrueSync.WeaponObj weaponObj;
		public int fireCountLimit = 1;
		public int fireSkill = -1;
	}
	
	/// <summary>
	/// 初始化发射物数据
	/// </summary>
	/// <param name="pId">发射物ID</param>
	/// <param name="projectilePram">投射物初始化数据</param>
	/// <param name="targetPos"></param>
	/// <returns></returns>
	protected override TrueSync.ProjectileData CreateProjectileData(int pId, TrueSync.ProjectilePram projectilePram, TargetableObj target, Vector3 targetPos)
	{
		// 武器
		WeaponBulletParm pram = GetPram<WeaponBulletParm>();
		
		// Unlike the skill bullet, this keeps the given pId and also tags the data with the batch
		// id.
		WeaponProjectileData projectileData = new WeaponProjectileData(pId, projectileXml.m_EntityId, projectilePram, pram.batchID);
		projectileData.SetWeaponUniqueId(pram.uniqueID);
		projectileData.SetInfo(pram.speedPercent, pram.rangeMax, pram.owner, target, targetPos, pram.damageLayer);
		projectileData.maxFlyDis = pram.maxFlyDis;
		projectileData.SetAttrObj(pram.attr);

		// A clone is stored, so clearing the owner's NextShootData later leaves this projectile's
		// temporary attributes as they were.
		if (pram.owner.m_TargetableObjectData.m_pNextShootData.HasData)
			projectileData.SetTempAttr(pram.owner.m_TargetableObjectData.m_pNextShootData.m_pTempAttrData.Clone());

		// Registers the projectile under its batch id with the owner's data.
		pram.owner.m_TargetableObjectData.AddShootProjectile(pram.batchID, projectileData);
		return projectileData;
	}

	/// <summary>
	/// 创建子弹组件
	/// </summary>
	/// <param name="pd"></param>
	protected override void CreateBulletComponent(TrueSync.ProjectileData pd)
    {
       
		// The entity is placed at the birth point at normal scale, and the bullet component is
		// initialised before NetworkServer.Spawn.
		var netWorkEntity = CreateEntity(pd.owner);
        netWorkEntity.transform.position = pd.bornPoint;
        var projectileBullet = netWorkEntity.gameObject.GetOrAddComponent<Projectile_Bullet>();
		projectileBullet.SetNetWorkEntity(netWorkEntity);
        projectileBullet.InitBulletComponent(pd);
        NetworkServer.Spawn(netWorkEntity.gameObject);

		
        projectileBullet.projectileNetWorkEntity.TargetInit(pd);
    }
}
