/*
 * A football variant that ends on its first bounce or hit instead of continuing. At an
 * outward-bound edge or on a monster, it spawns BulletCount child bullets from the skill record
 * found with SummonCount, then removes itself. Movement and the flight clock come from
 * BulletFootBall, and the lifetime check is the same.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace GameHotfix.Game
{
    public class BulletFootBallPlus:BulletFootBall
    {
        private SkillData _tempBulletData;

        /// <summary>
        /// Replaces the bounce logic entirely and does not call the base version.
        /// </summary>
        protected override void CheckHitMonster()
        {
            if (_flyTime >= (_bulletData.SkillTime - _bulletData.DamageTime))
            {
                OnBulletMoveEnd();
                return;
            }

            float rotateAngle = Rotation.eulerAngles.z;
            if (rotateAngle > 180)
            {
                rotateAngle -= 360;
            }

            if (rotateAngle < -180)
            {
                rotateAngle += 360;
            }

            if (Pos.x <= -4.2f || Pos.x >= 4.2f)
            {
                // SummonCount is used as the skill id for the child bullets.
                _tempBulletData = SkillDataModel.Instance.GetSkillData(_bulletData.SummonCount);
                for (var i = 0; i < _tempBulletData.BulletCount; i++)
                {
                    // Gives a random offset between -45 and 45 degrees.
                    var angle = Random.Range(45f, -45f);
                    // The last argument is an Euler vector, with z mirrored as -z like a side-wall
                    // bounce plus the offset. Side walls spawn children whatever the heading.
                    BattleModel.Instance.AddBullet(_tempBulletData.ID, _bulletData.AttackUID, Pos, Quaternion.Euler(0, 0, -Rotation.eulerAngles.z + angle).eulerAngles);
                }
                OnBulletMoveEnd();
                return;
            }
            else if (Pos.y <= -4.2f || Pos.y >= Screen.height / 200)
            {
                // The same outward-moving test as BulletFootBall. An inward-moving bullet near the
                // edge passes on to the monster check.
                if (Pos.y < 0 && Math.Abs(rotateAngle) > 90 || (Pos.y > 0 && Math.Abs(rotateAngle) < 90))
                {
                    _tempBulletData = SkillDataModel.Instance.GetSkillData(_bulletData.SummonCount);
                    for (var i = 0; i < _tempBulletData.BulletCount; i++)
                    {
                        var angle = Random.Range(0, 40f);
                        // 180 - z mirrors the heading vertically, and the added 0 to 40 degrees
                        // skews every child the same way.
                        BattleModel.Instance.AddBullet(_tempBulletData.ID, _bulletData.AttackUID, Pos, Quaternion.Euler(0, 0, 180 - Rotation.eulerAngles.z + angle).eulerAngles);
                    }
                    OnBulletMoveEnd();
                    return;
                }
            }

            Monster targetMonster = BattleManager.Instance.FindMonsterTarget(Pos, _bulletData.DamageRadius);
            if (targetMonster == null) return;

            DoBulletDamage(targetMonster);
            PlayBulletHitSound();

            _tempBulletData = SkillDataModel.Instance.GetSkillData(_bulletData.SummonCount);
            for (var i = 0; i < _tempBulletData.BulletCount; i++)
            {
                // Children spread up to 90 degrees either side of the current heading.
                var angle = Random.Range(90f, -90f);
                BattleModel.Instance.AddBullet(_tempBulletData.ID, _bulletData.AttackUID, Pos, Quaternion.Euler(0, 0, Rotation.eulerAngles.z + angle).eulerAngles);
            }
            // Unlike the base football, a hit ends this bullet.
            OnBulletMoveEnd();
        }
    }
}
