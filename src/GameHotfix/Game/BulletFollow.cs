/*
 * Homing bullet that re-aims at one monster every frame. Once within DamageRadius of it in 2D, the
 * bullet applies DoBulletDamage, spawns the skill's hit effect and ends. The target is looked up
 * by TargetUID when the bullet is staged. While the target is null the bullet does not move, and
 * if it is missing or dead the bullet ends on its next hit check.
 */
using System.Collections.Generic;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class BulletFollow : BulletNormal
    {
        protected Vector3 _moveSpeed;

        private List<long> _monsters = new List<long>();
        private Monster target;

        protected override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);
            if (_bulletData == null||target==null) return;

            UpdatePosition(deltaTime);
        }

        protected override void ChangeBulletMoveSpeed()
        {
            _moveSpeed = _bulletData.GetBulletMoveSpeed() * Vector3.up;
        }

        private void UpdatePosition(float deltaTime)
        {
            Vector3 move = deltaTime * _moveSpeed;
            
            // Aiming before moving makes each step head straight at the target's current position.
            SetDir(target.Pos-Pos);
            
            SetPos(Pos + Rotation*move);
        }

        protected override void OnAddToStage()
        {
            _moveSpeed = _bulletData.GetBulletMoveSpeed() * Vector3.up;
            target = BattleManager.Instance.GetMonsterByUID(_bulletData.TargetUID);
            AdjustBulletScale();
        }

        protected override void CheckHitMonster()
        {
            if (_bulletData==null||target==null||target.IsDeath)
            {
                OnBulletMoveEnd();
                return;
            }
            var distance = Vector3MathUtils.GetDistance2D(Pos, target.Pos);
            
            if (distance<_bulletData.DamageRadius)
            {
                DoBulletDamage(target);
                // The effect is sized by EffectRadius on both axes.
                Effect.CreateSceneEffect(_bulletData.SkillEffect, Pos, _bulletData.EffectRadius, _bulletData.EffectRadius);
                PlayBulletHitSound();
                OnBulletMoveEnd();
            }
        }

        private void SetDir(Vector3 dir)
        {
            var angle = Mathf.Atan2(dir.y,dir.x) / Mathf.PI* 180-90;
            SetRotation(Quaternion.Euler(0, 0, angle));
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            _monsters.Clear();
        }
    }
}
