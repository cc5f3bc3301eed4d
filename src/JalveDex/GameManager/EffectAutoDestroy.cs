/*
 * Plays a pooled effect's particle systems and schedules its removal on the game-play timer after
 * autoDestructCheckInterval seconds. Removal hides an entity by UID when effType is nonzero and
 * otherwise returns the object to the pool. OnDestroy cancels a timer that is still pending.
 */
using UnityEngine;

namespace JalveDex
{
    public class EffectAutoDestroy : MonoBehaviour
    {
        public int UID = 0;
        public long m_nDesTimerID;
        public float autoDestructCheckInterval = 5;
        private bool IsAutoPlay = true;
        public int effType = 0;

        public static void PlayParticleSystems(ParticleSystem[] particleSystems)
        {
            for (int count = 0, length = particleSystems.Length; count < length; count++)
            {
                // Simulating zero time with children included rewinds each system, so a reused
                // effect plays from its start.
                particleSystems[count].Simulate(0, true);
                particleSystems[count].Play();
            }
        }

        public void Play()
        {
            if (!gameObject.activeInHierarchy)
            {
                // An inactive object is released at once, without playing or scheduling a timer.
                OnBulletDestroy();
                return;
            }

            IsAutoPlay = false;

            //播放粒子
            var poolNode = gameObject.GetComponent<ObjectPoolNode>();
            if(poolNode != null)
            {
                if(!poolNode.isGetParticle)
                {
                    // The child lookup includes inactive children, and it is cached on the pool
                    // node so it runs only once.
                    poolNode.isGetParticle = true;
                    poolNode.particleSystems = gameObject.GetComponentsInChildren<ParticleSystem>(true);
                }
                PlayParticleSystems(poolNode.particleSystems);
            }

            //添加计时器
            m_nDesTimerID = Fun.GetGamePlay(gameObject).m_timer.DelayMilliseconds((int)(autoDestructCheckInterval * 1000), OnBulletDestroy);
        }

        private void OnDestroy()
        {
            // A nonzero id is the timer that Play scheduled, for example 5000 ms for the default 5
            // s; zero means there is nothing to cancel.
            if (m_nDesTimerID != 0)
            {
                Fun.GetGamePlay(gameObject).m_timer.Cancel(m_nDesTimerID);
                m_nDesTimerID = 0;
            }
        }

        public void OnBulletDestroy()
        {
            if (effType != 0)
            {
                JalveDex.GameManager.ResEntityLoader.HideEntity(UID);
            }
            else
            {
                ObjectPoolManager.Inst.Release(this.gameObject);
            }
        }
    }
}
