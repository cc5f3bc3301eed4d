/*
 * Chaining bullet: it starts at a hit monster, flies toward another monster within BulletRange,
 * and on each hit deals damage and re-aims at a fresh monster until the hit count is reached or no
 * target remains. _monsters records every UID already struck, including the starting one, so no
 * monster is chosen twice. _flyTime is reset on each hit, which limits each hop to BulletRange.
 * Damage goes straight through CalcAttackDamage rather than DoBulletDamage, so hits add no
 * vertigo, hit-back, buffs or skillDamageHitMonster event.
 */
using System.Collections.Generic;
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class BulletCrazyHit : BulletNormal
    {
        protected Vector3 _moveSpeed;

        private List<long> _monsters = new List<long>();
        private float _flyTime;

        private bool _cancel;
        protected override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);
            if (_bulletData == null) return;
            
            UpdatePosition(deltaTime);
            _flyTime += Time.deltaTime;
                
        }

        /// <summary>
        /// Rebuilds the velocity along the local up axis from the current bullet speed.
        /// </summary>
        protected override void ChangeBulletMoveSpeed()
        {
            _moveSpeed = _bulletData.GetBulletMoveSpeed()*Vector3.up;
        }

        private void UpdatePosition(float deltaTime)
        {
            Vector3 move = deltaTime * _moveSpeed;
            SetPos(Pos + Rotation*move);
        }
        
        protected override void OnAddToStage()
        {
            _moveSpeed = _bulletData.GetBulletMoveSpeed()*Vector3.up;
            Monster firstHit =BattleManager.Instance.GetMonsterByUID(_bulletData.TargetUID);
            if (firstHit != null)
            {
                _monsters.Add(firstHit.FighterData.UnitUid);
            }

            Monster target = BattleManager.Instance.FindMonsterTarget(Pos, _bulletData.BulletRange, _monsters);
            if (target == null)
            {
                // With no second target, the bullet is flagged and ends on its next hit check.
                _cancel = true;
            }
            else SetDir( target.Pos - Pos);
            AdjustBulletScale();
        }
        
        protected override void CheckHitMonster()
        {
            SkillData skillData = DataModelBase<SkillDataModel>.Instance.GetSkillData(_bulletData.SkillId);
            
            // Distance flown since the last hit. Speed 8 for 0.5 s gives 4.
            var moveRange = _moveSpeed.y*_flyTime;
            
            if (skillData == null || moveRange > skillData.BulletRange || _cancel )
            {
                OnBulletMoveEnd();
            }
            else
            {
                Monster target = BattleManager.Instance.FindMonsterTarget(Pos, _bulletData.DamageRadius, _monsters);
                if (target == null) return;
                
                if (_attacker != null)
                    target.DoDamage(_attacker.FighterData.CalcAttackDamage(target.FighterData, skillData));
                _flyTime = 0;

                PlayBulletHitSound();
                
                _monsters.Add(target.FighterData.UnitUid);

                // The start monster is already in _monsters, so with BulletCount 3 the chain ends
                // after three hits. With no start monster, it takes one more.
                if (_monsters.Count >= skillData.BulletCount + 1)
                {
                    OnBulletMoveEnd();
                }
                else
                {
                    var next = BattleManager.Instance.FindMonsterTarget(Pos, skillData.BulletRange ,_monsters);
                    if (next==null)
                    {
                        OnBulletMoveEnd();
                    }
                    else
                        SetDir( next.Pos - Pos);
                }
            }
        }

        private void SetDir(Vector3 dir)
        {
            // Subtracting 90 degrees turns the local up axis, which is the direction of travel,
            // onto dir. For example, dir (1,0) gives -90, which rotates up to the right.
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
