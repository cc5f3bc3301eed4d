/*
 * Bullet that leaves along its rotated up axis, slows to a stop, reverses and speeds back. It ends
 * once its speed passes -BulletSpeed, and on the way it damages each monster within DamageRadius
 * once.
 */
using System.Collections.Generic;
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class BulletBoomerang:BulletNormal
    {
        private float _maxRange ;
        private float _moveSpeed;
        private float _acc;
        private float _maxSpeed;
        protected override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);
            if (_bulletData == null) return;
            _moveSpeed -= deltaTime * _acc;
            UpdatePosition();
        }

        private void UpdatePosition()
        {
            Vector3 move = Time.deltaTime*_moveSpeed*Vector3.up;
            SetPos(Pos + Rotation*move);
        }
        
        protected override void OnAddToStage()
        {
            SkillData skillData = DataModelBase<SkillDataModel>.Instance.GetSkillData(_bulletData.SkillId);
            _maxRange = skillData.BulletRange;
            // Uses the same v²/(4·range) rule. Speed 10 and range 5 give 5 per second², so the
            // bullet turns after 2 seconds and 10 units and reaches -10 two seconds later.
            _acc = skillData.BulletSpeed * skillData.BulletSpeed / (4 * _maxRange);
            _maxSpeed = skillData.BulletSpeed;
            _moveSpeed = _maxSpeed;
            // TargetPos is read as Euler angles here, not as a position.
            SetRotation(Quaternion.Euler(_bulletData.TargetPos));
            AdjustBulletScale();
        }

        protected override void CheckHitMonster()
        {
            // Ending here, before the hit search, means the final frame deals no damage.
            if (_moveSpeed < -_maxSpeed)
            {
                OnBulletMoveEnd();
            }
            else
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

                PlayBulletHitSound();
            }
        }
    }
}
