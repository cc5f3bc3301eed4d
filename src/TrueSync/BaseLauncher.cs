/*
 * A launcher reads its own config and its projectile's config, and builds a muzzle of the
 * configured type. Fire picks a target point, lets the muzzle give the start point for it, has the
 * bullet shoot, then tells the muzzle it fired. The bullet parameters must be set through
 * SetBulletPram first; without them Fire does nothing.
 */
using System;
using UnityEngine;
using GHGameKit;
using JalveDex;

namespace TrueSync
{
    /// <summary>
    /// 子弹穿透参数
    /// </summary>
    public class BulletAddParm
    {
        public int count;
        public LayerMask triggerLayer;
    }

    /// <summary>
    /// 子弹额外命中参数
    /// </summary>
    public class BulletExtraParm
    {
        public int extraRate;
        public int extraCount;
    }

    /// <summary>
    /// 发射器：按枪口类型取发射点和目标点，把子弹交给 BaseBullet 创建
    /// </summary>
    [Serializable]
    public class BaseLauncher
    {
        public DRCPNLauncher launcherXml;
        public DRCPNProjectile projectileXml;
        public int fireCount;
        public uint netID;

        protected BaseBullet m_bullet;
        protected LauncherNormal m_muzzle;
        private Func<Vector3> m_getLauncherPos;

        /// <summary>
        /// With no launcher config it logs and returns, leaving the projectile config, bullet and
        /// muzzle null, so Fire later returns at once.
        /// </summary>
        public BaseLauncher(int nLauncherID, BaseBullet bullet)
        {
            launcherXml = DRCPNLauncher.GetConfig(nLauncherID);
            if (launcherXml == null)
            {
                GHLog.Error($"发射器配置不存在 launcherId={nLauncherID}");
                return;
            }
            projectileXml = DRCPNProjectile.GetConfig(launcherXml.m_nProjectileId);
            m_bullet = bullet;
            m_bullet.projectileXml = projectileXml;
            m_muzzle = LauncherNormal.CreateType((LauncherNormal.LauncherType)launcherXml.m_nType, launcherXml.m_szTypeParam);
        }

        public void SetBulletPram(BulletParm pram)
        {
            m_bullet.SetPram(pram);
        }

        public T GetBulletParm<T>() where T : BulletParm
        {
            return m_bullet?.GetPram<T>();
        }

        public void SetLauncherPos(Func<Vector3> getPos)
        {
            m_getLauncherPos = getPos;
        }

        /// <summary>
        /// A position source set through SetLauncherPos wins; otherwise the owner's shoot point, or
        /// the origin when there are no parameters or no owner.
        /// </summary>
        public Vector3 GetLauncherPos()
        {
            if (m_getLauncherPos != null) return m_getLauncherPos();
            var owner = GetBulletParm<BulletParm>()?.owner;
            return owner != null ? owner.OnGetPlaceShoot().position : Vector3.zero;
        }

        /// <summary>
        /// Pierce settings: the configured pierce count, triggering on the same layers the bullet
        /// damages. The bullet parameters must already be set.
        /// </summary>
        protected virtual BulletAddParm GetBulletBreak()
        {
            return new BulletAddParm { count = launcherXml.m_nPierceCount, triggerLayer = GetBulletParm<BulletParm>().damageLayer };
        }

        protected virtual BulletExtraParm GetBulletExtra()
        {
            return new BulletExtraParm();
        }

        protected virtual float GetShootSpeedPer()
        {
            return 1f;
        }

        protected void StartShoot()
        {
            m_muzzle?.StartShoot(this);
        }

        protected void EndShoot()
        {
            m_muzzle?.EndShoot();
        }

        /// <summary>
        /// 发射一次：目标点为空时由枪口给出，发射点由枪口按目标点算出
        /// </summary>
        public void Fire(TargetableObj target, Vector3? targetPos)
        {
            var pram = GetBulletParm<BulletParm>();
            if (pram == null || m_muzzle == null) return;
            // Counted for every call that gets past the checks above.
            fireCount++;
            Vector3 tagPos;
            // Target point, first match wins: the given point, the living target's shoot point,
            // the point a muzzle subtype picks, and for a plain LauncherNormal the spot rangeMax
            // ahead of the owner's facing from the launch position.
            if (targetPos.HasValue)
                tagPos = targetPos.Value;
            else if (target != null && !Fun.IsDeath(target))
                tagPos = target.OnGetPlaceShoot().position;
            else if (m_muzzle.GetType() != typeof(LauncherNormal))
                tagPos = m_muzzle.GetGunTargetPos(this);
            else
                tagPos = GetLauncherPos() + pram.owner.transform.forward * pram.rangeMax;
            // The start point depends on the target point, so it is taken after it.
            Vector3 startPos = m_muzzle.GetFirePos(this, tagPos);
            m_bullet.Shoot(startPos, tagPos, target, GetBulletBreak(), GetBulletExtra());
            m_muzzle.Fire(this, startPos, tagPos);
        }
    }
}
