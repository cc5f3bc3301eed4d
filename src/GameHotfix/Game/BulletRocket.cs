/*
 * A rocket that flies straight along its rotated up axis without a trajectory, because
 * OnAddToStage does not call the base. It explodes on first contact or once it has flown
 * BulletRange. An explosion shows the skill effect, plays the hit sound, damages every monster the
 * radius search returns, and removes the rocket. Attribute changes rebuild the local velocity.
 */
using System.Collections.Generic;
using GameInit.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class BulletRocket:BulletNormal
    {
        private Vector3 _moveSpeed;
        
        /// <summary>
        /// Distance flown so far, compared with BulletRange.
        /// </summary>
        private float _flyLength = 0;

        protected override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);
            
            if(_bulletData == null) return;
            
            UpdatePosition(deltaTime);
        }

        protected override void ChangeBulletMoveSpeed()
        {
            _moveSpeed = _bulletData.GetBulletMoveSpeed() * Vector3.up;
        }

        private void UpdatePosition(float deltaTime)
        {
            var posOffset = deltaTime * _moveSpeed;
            // Velocity is pure local y, so posOffset.y is the distance flown this frame. For
            // example, speed 10 and dt 0.02 add 0.2, so a range of 6 is reached after 30 frames.
            _flyLength += posOffset.y;
            SetPos(Pos + Rotation * posOffset);
        }

        protected override void OnAddToStage()
        {
            _moveSpeed = _bulletData.GetBulletMoveSpeed() * Vector3.up;
            // TargetPos is read as Euler angles, as in BulletFootBall.
            SetRotation(Quaternion.Euler(_bulletData.TargetPos));
        }

        private void AddBoom()
        {
            Effect.CreateSceneEffect(_bulletData.SkillEffect, Pos, _bulletData.EffectRadius, _bulletData.EffectRadius);
            PlayBulletHitSound();
            CheckBoom();
        }
        
        /// <summary>
        /// Damages every monster in the returned list. It returns false only when the search
        /// returns null.
        /// </summary>
        private bool CheckBoom()
        {
            List<Monster> targetMonsters = BattleManager.Instance.FindMonstersTarget(Pos, _bulletData.DamageRadius);
            if (targetMonsters == null) return false;
            
            foreach (Monster monster in targetMonsters)
                DoBulletDamage(monster);

            return true;
        }

        protected override void CheckHitMonster()
        {
            // Reaching the range explodes through AddBoom whether or not a monster is near.
            if (_flyLength >= _bulletData.BulletRange)
            {
                AddBoom();
                OnBulletMoveEnd();
                return;
            }

            if (!CheckBoom()) return;
            
            Effect.CreateSceneEffect(_bulletData.SkillEffect, Pos, _bulletData.EffectRadius, _bulletData.EffectRadius);
            PlayBulletHitSound();
            OnBulletMoveEnd();
        }
    }
}
