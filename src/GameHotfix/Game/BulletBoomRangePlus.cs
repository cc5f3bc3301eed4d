/*
 * Bullet that flies out along a randomly tilted line toward the attacker's target, slows to a
 * stop, then turns and speeds toward a mirrored end point, finishing once it drops to that point's
 * height. OnAddToStage fixes the direction, end point, speed and deceleration. OnUpdate applies
 * the acceleration each frame, and UpdatePosition moves the bullet and switches phase.
 * CheckHitMonster damages each monster within DamageRadius once per flight.
 */
using System.Collections.Generic;
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class BulletBoomRangePlus:BulletNormal
    {
        private float _moveSpeed;
        private float _acc;
        private Vector3 _moveDir;
        private Vector3 _targetPos;
        private Vector3 _endPos;
        private bool _isUpMove;

        private float _moveStep;
        protected override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);
            if (_bulletData == null) return;
            _moveSpeed -= deltaTime * _acc;

            UpdatePosition(deltaTime);
        }

        private void UpdatePosition(float deltaTime)
        {
            Vector3 move = deltaTime * _moveSpeed * _moveDir;
            SetPos(Pos + Rotation*move);
            if (_isUpMove)
            {
                // Once speed crosses zero, flipping the sign of _acc makes speed rise again, and
                // the direction is re-aimed at _endPos from the current position.
                if (_moveSpeed<0)
                {
                    _isUpMove = false;
                    _acc = -_acc;
                    _moveDir =  (_endPos-Pos).normalized;
                }
            }
            else
            {
                // The return phase ends on height alone, finishing as soon as the bullet is at or
                // below the start height.
                if (Pos.y <= _endPos.y)
                    OnBulletMoveEnd();
            }
            
          
        }

        protected override void CheckHitMonster()
        {
            List<Monster> targets = BattleManager.Instance.FindMonstersTarget(Pos, _bulletData.DamageRadius);
            if (targets == null) return;
            foreach (var target in targets)
            {
                var monster = target.GetUnitData<MonsterData>();
                if (!_hitMonsters.ContainsKey(monster.UnitUid))
                {
                    DoBulletDamage(target);
                    _hitMonsters.Add(monster.UnitUid,true);
                }
            }

            // The sound plays on every check that returns a list, even when every monster in it
            // was already hit.
            PlayBulletHitSound();
        }

        protected override void OnAddToStage()
        {
            SkillData skillData = DataModelBase<SkillDataModel>.Instance.GetSkillData(_bulletData.SkillId);
            _isUpMove = true;
            
            Vector3 dir = Vector3.up;
            
            // Random.Range with ints excludes the upper bound, so it returns -2 to 1. Only 1 picks
            // the +10 to +20 degree tilt; the other three values tilt -10 to -20 degrees.
            Quaternion angle = Random.Range(-2,2)>0?Quaternion.Euler(0, 0, Random.Range(10f, 20f)):Quaternion.Euler(0, 0, Random.Range(-10f, -20f));
            
            if (_attacker.BehaviorData.TargetFighter!=null)
                dir = (_attacker.BehaviorData.TargetFighter.Pos - _attacker.Pos).normalized;

            _moveDir = angle * dir;
            // The target point is measured from the attacker's position, not the bullet's.
            _targetPos = _attacker.Pos + _moveDir*skillData.BulletRange;
            
            
            // Mirrors the bullet's start across _targetPos horizontally and keeps the start
            // height. Start x 0 and target x 3 give end x 6.
            _endPos =  new Vector3(Pos.x + (_targetPos.x - Pos.x) * 2, Pos.y, 0);
            // Identity rotation makes Rotation*move equal move, so travel follows _moveDir in
            // world space.
            SetRotation(Quaternion.identity);
            // A deceleration of v²/(4·range) stops the bullet after 2·range. Speed 10 and range 5
            // give 5 per second², a 2-second climb and 10 units of travel.
            _acc = skillData.BulletSpeed * skillData.BulletSpeed / (4 * skillData.BulletRange);
            _moveSpeed = skillData.BulletSpeed;
            AdjustBulletScale();
        }
    }
}
