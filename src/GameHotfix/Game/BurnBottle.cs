/*
 * A bottle that flies along a linear trajectory to its target. On landing it hides its model,
 * creates a burning effect and damages all monsters in DamageRadius every DamageTime seconds. Once
 * SkillTime has passed since landing, it removes itself. _hurtStartTime is -1 while flying and
 * counts up from 0 after OnBulletMoveEnd, and CheckDamage measures the damage ticks against it.
 */
using System.Collections.Generic;
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class BurnBottle:BulletNormal
    {
        /// <summary>
        /// -1 means still in flight. From 0 upward it is the time since landing.
        /// </summary>
        private float _hurtStartTime = -1;
        private float _lastHurtTime = 0;
        private Effect _burnEffect;

        protected override void CheckHitMonster()
        {
            if (_hurtStartTime >= 0)
            {
                // Uses Time.deltaTime rather than the frame delta passed to OnUpdate.
                _hurtStartTime += Time.deltaTime;
                if (_hurtStartTime > _bulletData.SkillTime)
                {
                    RemoveBullet();
                    return;
                }
            }
            
            // Also runs in flight, but -1 - 0 never exceeds a non-negative DamageTime, so nothing
            // is damaged before landing.
            CheckDamage();
        }

        protected override void OnBulletMoveEnd()
        {
            _hurtStartTime = 0;
            _modelResObject.SetActive(false);
            
            // The effect comes from the skill record for SkillId and is sized to DamageRadius.
            SkillData skillData = SkillDataModel.Instance.GetSkillData(_bulletData.SkillId);
            _burnEffect = Effect.CreateSceneEffect(skillData.SkillEffect, Pos, _bulletData.DamageRadius, _bulletData.DamageRadius);
            PlayBulletHitSound();
        }
        
        /// <summary>
        /// Builds the same trajectory as BulletNormal but skips the base OnAddToStage chain.
        /// </summary>
        protected override void OnAddToStage()
        {
            _trajectory = TrajectoryBase.CreateTrajectory(TrajectoryBase.LinearTargetEffect, OnBulletMoveEnd,
                SetPos, UpdateEulerAngles);
            _trajectory.StartMove(Pos, _bulletData.TargetPos, _bulletData.GetBulletMoveSpeed());
        }
        
        private void CheckDamage()
        {
            // With DamageTime 0.5, the first tick comes once the burn time passes 0.5, and the
            // next after 1.0. There is at most one tick per frame.
            if (_hurtStartTime - _lastHurtTime > _bulletData.DamageTime)
            {
                DoDamage();
                _lastHurtTime += _bulletData.DamageTime;
            }
        }
        
        private void DoDamage()
        {
            List<Monster> monsters = BattleManager.Instance.FindMonstersByCircle(Pos, _bulletData.DamageRadius);
            if (monsters == null || monsters.Count == 0)
            {
                return;
            }
            
            PlayBulletHitSound();
            
            foreach (Monster target in monsters)
            {
                DoBulletDamage(target);
            }
        }
        
        protected override void OnDispose()
        {
            base.OnDispose();
            // Returns to the in-flight state.
            _hurtStartTime = -1;
            _lastHurtTime = 0;
            _burnEffect?.Dispose();
        }
    }
}
