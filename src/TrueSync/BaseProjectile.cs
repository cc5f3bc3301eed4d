/*
 * Flies a projectile on the server, one step per Update. Features run first, then a ray is cast
 * over this frame's step, and a hit either goes to a pierce feature or ends the flight at the hit
 * point. InitData must be called first; until then Update does nothing. Each position joins a path
 * sent to the fly listener every frame and once more, marked finished, when the flight ends.
 */
using System.Collections.Generic;
using UnityEngine;
using Mirror;
using JalveDex;

namespace TrueSync
{
    /// <summary>
    /// 投射物外形
    /// </summary>
    public class ProjectileShape
    {
        public float height;

        public float GetHeight() => height;
    }

    /// <summary>
    /// 服务器上飞行的投射物：每帧沿速度方向检测命中，超出最大飞行距离结束
    /// </summary>
    public abstract class BaseProjectile : MonoBehaviour
    {
        public Transform root;
        public Vector3 flySpeed;
        public ProjectileShape shape = new ProjectileShape();
        public ProjectileNetWorkEntity projectileNetWorkEntity;

        protected ProjectileData m_pData;
        protected readonly List<ProjectileFeature> m_szFeature = new List<ProjectileFeature>();
        /// <summary>
        /// Targets already hit; a target is damaged at most once and later rays skip it.
        /// </summary>
        protected readonly HashSet<TargetableObj> m_szHited = new HashSet<TargetableObj>();
        private readonly List<Vector3> m_szPath = new List<Vector3>();
        private float m_fFlyDis;
        private bool m_bEnd;
        /// <summary>
        /// Set by SetEnd(false, ...) during a hit; it stops the hit loop and keeps the projectile
        /// from moving that frame.
        /// </summary>
        private bool m_bContinue;

        public bool IsEnd => m_bEnd;

        public void SetNetWorkEntity(ProjectileNetWorkEntity entity)
        {
            projectileNetWorkEntity = entity;
        }

        protected void InitData(ProjectileData data)
        {
            m_pData = data;
            root = transform;
            root.position = data.bornPoint;
            flySpeed = data.flyDir * data.projectileSpeed;
            if (flySpeed != Vector3.zero) root.rotation = Quaternion.LookRotation(flySpeed);
            shape.height = data.owner != null ? data.bornPoint.y - data.owner.transform.position.y : 0f;
            m_fFlyDis = 0;
            m_bEnd = false;
            m_szHited.Clear();
            m_szFeature.Clear();
            foreach (var kv in data.featureDic)
            {
                var feature = ProjectileFeature.Create(kv.Key, kv.Value);
                if (feature != null) m_szFeature.Add(feature);
            }
            foreach (var feature in m_szFeature) feature.Start(this);
        }

        public void UpdatePos(Vector3 pos)
        {
            m_fFlyDis += Vector3.Distance(root.position, pos);
            root.position = pos;
        }

        /// <summary>
        /// end：结束飞行；recycle：回收网络实体
        /// </summary>
        public void SetEnd(bool end, bool recycle)
        {
            // A call with end false only marks the frame as continued; once ended, further calls
            // do nothing more.
            m_bContinue = !end;
            if (!end || m_bEnd) return;
            m_bEnd = true;
            m_pData.flyListener?.Invoke(m_szPath, true, m_pData.batchId);
            OnEnd();
            if (recycle && projectileNetWorkEntity != null)
            {
                // An entity with a network id is destroyed through Mirror's NetworkServer so
                // clients drop it too; one with id 0 is destroyed locally.
                if (projectileNetWorkEntity.netId != 0) NetworkServer.Destroy(projectileNetWorkEntity.gameObject);
                else Destroy(projectileNetWorkEntity.gameObject);
            }
        }

        protected virtual void OnEnd()
        {
        }

        /// <summary>
        /// 命中目标：同一目标只结算一次
        /// </summary>
        public void OnHitObj(TSHit tsHit)
        {
            var target = tsHit.m_pHurtCheck != null && tsHit.m_pHurtCheck.targetableObj != null ? tsHit.m_pHurtCheck.targetableObj : tsHit.m_pTargetableObj;
            // HashSet.Add is false for a target already in the set, so the same target is never
            // hit twice.
            if (target == null || Fun.IsDeath(target) || !m_szHited.Add(target)) return;
            OnHitTarget(target, tsHit);
        }

        protected abstract void OnHitTarget(TargetableObj target, TSHit tsHit);

        protected virtual bool IgnoreHit(TSHit tsHit)
        {
            var target = tsHit.m_pTargetableObj;
            return target != null && (target == m_pData.owner || m_szHited.Contains(target));
        }

        void Update()
        {
            if (m_pData == null || m_bEnd) return;
            foreach (var feature in m_szFeature) feature.Update(this);
            // Example: speed (0, 0, 20) and deltaTime 0.05 give a step of (0, 0, 1) and dis 1; the
            // ray covers exactly that step.
            Vector3 step = flySpeed * Time.deltaTime;
            float dis = step.magnitude;
            // A projectile with zero speed returns here every frame, so it neither moves nor
            // reaches its maximum distance.
            if (dis <= 0f) return;
            var gamePlay = m_pData.owner != null ? m_pData.owner.m_GamePlay : null;
            if (gamePlay != null)
            {
                // Rays test the damage layers and the walk layer, so walkable surfaces also stop a
                // projectile without pierce.
                var hits = gamePlay.m_tsRayCast.RaycastNonAlloc_HurtCheck(gameObject.scene.GetPhysicsScene(), root.position, step / dis, dis,
                    m_pData.targetToDamageLayer.value | GameLayer.WalkLayer, out int count);
                for (int i = 0; i < count; i++)
                {
                    var tsHit = hits[i];
                    if (IgnoreHit(tsHit)) continue;
                    if (!HitByFeature(tsHit))
                    {
                        root.position = tsHit.m_HitPoint;
                        OnHitObj(tsHit);
                        SetEnd(true, true);
                    }
                    // A feature may end or continue the flight; either way, later hits this frame
                    // are not handled.
                    if (m_bEnd) return;
                    if (m_bContinue) break;
                }
            }
            if (!m_bContinue) UpdatePos(root.position + step);
            m_bContinue = false;
            m_szPath.Add(root.position);
            m_pData.flyListener?.Invoke(m_szPath, false, m_pData.batchId);
            // A positive maxFlyDis overrides maxDis.
            float maxDis = m_pData.maxFlyDis > 0 ? m_pData.maxFlyDis : m_pData.maxDis;
            if (m_fFlyDis >= maxDis) SetEnd(true, true);
        }

        private bool HitByFeature(TSHit tsHit)
        {
            foreach (var feature in m_szFeature)
            {
                // Only a pierce feature takes over a hit; the first one found gets it.
                if (feature is PierceFeature)
                {
                    feature.OnHit(this, tsHit);
                    return true;
                }
            }
            return false;
        }
    }
}
