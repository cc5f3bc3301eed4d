/*
 * Fires a skill's bullets as a burst spread over time. Each damage trigger starts a repeating
 * FrameTimerHeap timer that creates one bullet per tick until BulletCount bullets are made, the
 * attacker is gone or dead, or the skill action ends. Subclasses change where bullets start or aim
 * by overriding OnCreateBullet and calling AddBullet.
 */
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class BulletSkillActionBase : SkillActionBase
    {
        private int _bulletCount;
        /// <summary>
        /// Key of the running burst timer; 0 means none is running.
        /// </summary>
        private uint _bulletIntervalKey;

        private int _totalBulletCount;
        
        public BulletSkillActionBase(SkillData data) : base(data)
        {
        }

        protected override void OnDamageTrigger()
        {
            _bulletCount = 0;
            // BulletInterval is in seconds and the timer takes milliseconds: 0.15 becomes 150.
            var bulletInterval = (int) (_skillData.BulletInterval * 1000f);
            // A zero delay fires the first bullet straight away. An interval of 0 would make the timer
            // one-shot (a single bullet), so a zero interval fires one bullet a frame.
            _bulletIntervalKey = FrameTimerHeap.AddTimer(0, System.Math.Max(bulletInterval, 1), OnBulletTimer);
            
        }

        /// <summary>
        /// The empty body means no skill sound is played from here for bullet skills.
        /// </summary>
        protected override void PlaySkillSound()
        {
            
        }

        protected void RemoveBulletInterval()
        {
            if(_bulletIntervalKey == 0) return;
            FrameTimerHeap.DelTimer(_bulletIntervalKey);
            _bulletIntervalKey = 0;
        }

        protected override void OnSkillAction()
        {
            RemoveBulletInterval();
            base.OnSkillAction();
        }

        private void OnBulletTimer()
        {
            if (_attacker == null || _attacker.IsDeath || _skillData == null)
            {
                RemoveBulletInterval();
                return;
            }
            // The count is read on every tick. With BulletCount 3, ticks one to three each create
            // a bullet and the third removes the timer; a count of 0 or less still yields one
            // bullet.
            _totalBulletCount = _skillData.BulletCount;
            
            OnCreateBullet();
            
            _bulletCount++;
            if(_bulletCount >= _totalBulletCount) RemoveBulletInterval();
        }

        protected virtual void OnCreateBullet()
        {
            AddBullet(_targetPos);
        }

        protected void AddBullet(Vector3 targetPos)
        {
            DataModelBase<BattleModel>.Instance.AddBullet(_skillData.ID, _attackId, _attacker.Pos, targetPos);
        }
        
    }
}
