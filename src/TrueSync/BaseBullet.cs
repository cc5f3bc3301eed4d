/*
 * Turns a launcher's shot into a projectile. Shoot builds a ProjectilePram with the start point,
 * the normalized direction and an optional pierce feature, then asks the subclass for the
 * ProjectileData. It fills the shared fields from the projectile config and the BulletParm, and
 * hands the data to the subclass to build its component. SetPram must run before Shoot, which
 * reads the owner, listener and batch from it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using JalveDex;

namespace TrueSync
{
    /// <summary>
    /// 子弹发射参数，由发射器设置
    /// </summary>
    public class BulletParm
    {
        public Character owner;
        public LayerMask damageLayer;
        public BulletAttr attr;
        public float rangeMax;
        public float maxFlyDis;
        public int uniqueID;
        public int batchID;
        public float speedPercent = 1f;
        /// <summary>
        /// 飞行路径回调(路径点, 是否结束, 批次)
        /// </summary>
        public Action<List<Vector3>, bool, int> flyListener;
    }

    /// <summary>
    /// 一发投射物的初始化数据
    /// </summary>
    public class ProjectilePram
    {
        public Vector3 startPos;
        public Vector3 dir;
        public SkillBase skill;
        /// <summary>
        /// Features are keyed by kind; a later write for the same kind replaces the earlier one.
        /// </summary>
        public Dictionary<ProjectileFeature.Feature, ProjectileFeature.Pram> featureDic = new Dictionary<ProjectileFeature.Feature, ProjectileFeature.Pram>();
    }

    /// <summary>
    /// 子弹：建投射物数据和网络实体
    /// </summary>
    public abstract class BaseBullet
    {
        public DRCPNProjectile projectileXml;
        private BulletParm m_pram;

        public void SetPram(BulletParm pram)
        {
            m_pram = pram;
        }

        public T GetPram<T>() where T : BulletParm
        {
            // This is an as-cast, so asking for a BulletParm subclass that the stored parameters
            // are not gives null.
            return m_pram as T;
        }

        protected virtual ProjectilePram CreateProjectilePram(Vector3 startPos, Vector3 dir)
        {
            return new ProjectilePram { startPos = startPos, dir = dir };
        }

        protected abstract ProjectileData CreateProjectileData(int pId, ProjectilePram projectilePram, TargetableObj target, Vector3 targetPos);

        protected abstract void CreateBulletComponent(ProjectileData projectileData);

        protected ProjectileNetWorkEntity CreateEntity(Character owner)
        {
            return owner.m_GamePlay.m_entityManager.CreateSkillActionEntity<ProjectileNetWorkEntity>("ProjectileNetWorkEntity");
        }

        public void Shoot(Vector3 startPos, Vector3 targetPos, TargetableObj target, BulletAddParm pierce, BulletExtraParm extra)
        {
            Vector3 dir = targetPos - startPos;
            // A start and target at the same point give no direction, so the owner's facing is
            // used.
            dir = dir == Vector3.zero ? m_pram.owner.transform.forward : dir.normalized;
            ProjectilePram projectilePram = CreateProjectilePram(startPos, dir);
            // Pierce is added only for a positive count, and it replaces any pierce entry the
            // subclass put in.
            if (pierce != null && pierce.count > 0)
            {
                var piercePram = (PierceFeature.PiercePram)ProjectileFeature.CreatePram(ProjectileFeature.Feature.Pierce);
                piercePram.count = pierce.count;
                piercePram.triggerLayer = pierce.triggerLayer;
                projectilePram.featureDic[ProjectileFeature.Feature.Pierce] = piercePram;
            }
            ProjectileData data = CreateProjectileData(projectileXml.Id, projectilePram, target, targetPos);
            // These overwrite whatever the subclass set for them in CreateProjectileData.
            data.projectileXmlData = projectileXml;
            data.bornPoint = startPos;
            data.flyDir = dir;
            // Both factors are scaled by 0.01: a config speed of 500 with pathRate 100 gives 500 ×
            // 0.01 × 100 × 0.01 = 5.
            data.projectileSpeed = projectileXml.speed * 0.01f * data.pathRate * 0.01f;
            foreach (var kv in projectilePram.featureDic)
                data.featureDic[kv.Key] = kv.Value;
            data.flyListener = m_pram.flyListener;
            data.batchId = m_pram.batchID;
            // Runs last, so the subclass gets the data fully filled.
            CreateBulletComponent(data);
        }
    }
}
