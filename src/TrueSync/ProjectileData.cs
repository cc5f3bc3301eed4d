/*
 * Holds one projectile's setup as fields that its callers read: the constructor fixes the ids,
 * SetInfo fills in owner, target, aim point, range and damage layer, and the small setters attach
 * the bullet attributes, weapon unique id and temporary attributes. featureDic starts empty for
 * each instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using JalveDex;

namespace TrueSync
{
    /// <summary>
    /// 一发投射物的数据，服务器建好后同步给客户端
    /// </summary>
    public class ProjectileData
    {
        public int Id;
        public int entityId;
        public DRCPNProjectile projectileXmlData;
        public Vector3 bornPoint;
        public Vector3 flyDir;
        public float projectileSpeed;
        public float maxDis;
        public float maxFlyDis;
        public Character owner;
        public TargetableObj target;
        public Vector3 targtPos;
        public LayerMask targetToDamageLayer;
        public int showTrailRate = 100;
        public int pathRate = 100;
        public Dictionary<ProjectileFeature.Feature, ProjectileFeature.Pram> featureDic = new Dictionary<ProjectileFeature.Feature, ProjectileFeature.Pram>();
        public TempAttrData m_TempAttrData;
        public BulletAttr m_pAttr;
        public int weaponUniqueId;
        public int batchId;
        /// <summary>
        /// Marked NonSerialized, so a serializer that honours the attribute leaves this callback
        /// out.
        /// </summary>
        [NonSerialized] public Action<List<Vector3>, bool, int> flyListener;

        public ProjectileData(int id, int entityId)
        {
            Id = id;
            this.entityId = entityId;
        }

        public void SetInfo(float speedPercent, float rangeMax, Character owner, TargetableObj target, Vector3 targetPos, LayerMask damageLayer)
        {
            this.owner = owner;
            this.target = target;
            targtPos = targetPos;
            maxDis = rangeMax;
            targetToDamageLayer = damageLayer;
            // Turns the speed fraction into a whole percent, for example 1.25 gives
            // RoundToInt(125) = 125; until SetInfo runs, pathRate keeps its default of 100.
            pathRate = Mathf.RoundToInt(speedPercent * 100);
        }

        public void SetAttrObj(BulletAttr attr)
        {
            m_pAttr = attr;
        }

        public void SetWeaponUniqueId(int uniqueId)
        {
            weaponUniqueId = uniqueId;
        }

        public void SetTempAttr(TempAttrData tempAttrData)
        {
            m_TempAttrData = tempAttrData;
        }
    }
}
