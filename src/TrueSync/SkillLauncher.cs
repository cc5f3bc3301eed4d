/*
 * Fires a skill a given number of times. Shoot fires the first shot at once, then starts a
 * repeating task on the owner's room timer. Its interval comes from the launcher's shots per
 * minute times a speed factor. OnLoop fires on each tick until the shots run out or the owner
 * dies. It then cancels the task and runs the completion callback.
 */
using System;
using UnityEngine;
using JalveDex;

namespace TrueSync
{
    /// <summary>
    /// 技能发射器：按发射速度(每分钟发数)循环发射指定次数
    /// </summary>
    public class SkillLauncher : BaseLauncher
    {
        private long m_nLoopId;
        private int m_nLeftTimes;
        private Func<TargetableObj> m_getTarget;
        private Func<Vector3?> m_getTargetPos;
        private Action m_onComplete;
        private static uint s_nNetID;

        public SkillLauncher(int nLauncherID) : base(nLauncherID, new SkillBullet())
        {
            // Every new launcher takes the next value of a counter shared by all SkillLauncher
            // instances.
            netID = ++s_nNetID;
        }

        protected override float GetShootSpeedPer()
        {
            var pram = GetBulletParm<SkillBullet.SkillBulletParm>();
            return pram != null ? pram.shootSpeedPer : 1f;
        }

        public void Shoot(Func<TargetableObj> getTarget, Func<Vector3?> getTargetPos, int times, Action onComplete)
        {
            // Stops any loop still running before its target getters and callback are replaced.
            CancelFireLoop();
            m_getTarget = getTarget;
            m_getTargetPos = getTargetPos;
            m_onComplete = onComplete;
            // A count of zero or less still fires one shot.
            m_nLeftTimes = times <= 0 ? 1 : times;
            fireCount = 0;
            StartShoot();
            FireOnce();
            // With a count of one, the first shot used it up, so no loop starts.
            if (m_nLeftTimes <= 0)
            {
                Complete();
                return;
            }
            var owner = GetBulletParm<BulletParm>().owner;
            float perMin = launcherXml.shootSpeed * GetShootSpeedPer();
            // For example, 600 shots a minute at factor 1 gives 60000 / 600 = 100 ms; a
            // non-positive rate or a rate above 60000 falls back to 1 ms.
            int interval = perMin > 0 ? Mathf.Max(1, (int)(60000f / perMin)) : 1;
            m_nLoopId = owner.m_GamePlay.m_timer.LoopDelayMilliseconds(interval, OnLoop);
        }

        private void OnLoop()
        {
            if (Fun.IsDeath(GetBulletParm<BulletParm>().owner))
            {
                CancelFireLoop();
                Complete();
                return;
            }
            FireOnce();
            if (m_nLeftTimes <= 0)
            {
                CancelFireLoop();
                Complete();
            }
        }

        private void FireOnce()
        {
            m_nLeftTimes--;
            Fire(m_getTarget?.Invoke(), m_getTargetPos?.Invoke());
        }

        private void Complete()
        {
            EndShoot();
            // The callback is cleared before it runs, so a second Complete call cannot run it
            // again.
            var cb = m_onComplete;
            m_onComplete = null;
            cb?.Invoke();
        }

        public void CancelFireLoop()
        {
            // A loop id of 0 means no task is running.
            if (m_nLoopId == 0) return;
            var owner = GetBulletParm<BulletParm>()?.owner;
            if (owner != null && owner.m_GamePlay != null) owner.m_GamePlay.m_timer.Cancel(ref m_nLoopId);
            m_nLoopId = 0;
        }
    }
}
