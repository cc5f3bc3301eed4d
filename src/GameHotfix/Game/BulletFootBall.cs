/*
 * A bullet that flies straight along its own rotated up axis, bounces off the play-area edges, and
 * turns by a random angle after each monster hit until its flight time runs out. OnAddToStage does
 * not call the base, so no trajectory is built and this class moves the bullet itself.
 * BulletNormal.OnUpdate runs CheckHitMonster first, and then this class moves the bullet and adds
 * to the flight clock. Attribute-change events reach ChangeBulletMoveSpeed, which rebuilds the
 * local velocity.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace GameHotfix.Game
{
    public class BulletFootBall:BulletNormal
    {
        /// <summary>
        /// Velocity in local space, with only a y component. Rotation turns it into a world
        /// direction each frame.
        /// </summary>
        protected Vector3 _moveSpeed;
        protected float _flyTime = 0;

        protected override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);

            if (_bulletData == null) return;

            UpdatePosition(deltaTime);
            // Added after the base update has run CheckHitMonster, so the lifetime test sees the
            // time from before this frame.
            _flyTime += deltaTime;
        }

        protected override void ChangeBulletMoveSpeed()
        {
            _moveSpeed = _bulletData.GetBulletMoveSpeed() * Vector3.up;
        }

        private void UpdatePosition(float deltaTime)
        {
            var posOffset = deltaTime * _moveSpeed;
            // Rotation turns the local up offset into the current heading. Changing the rotation
            // therefore steers the bullet.
            SetPos(Pos + Rotation * posOffset);
        }
        
        protected override void OnAddToStage()
        {
            _moveSpeed = _bulletData.GetBulletMoveSpeed() * Vector3.up;
            // TargetPos is read here as Euler angles, not as a position.
            SetRotation(Quaternion.Euler(_bulletData.TargetPos));
            
            AdjustBulletScale();
        }

        protected override void CheckHitMonster()
        {
            // Lifetime is SkillTime minus DamageTime. For example, SkillTime 5 and DamageTime 1
            // end the flight after 4 seconds.
            if (_flyTime >= (_bulletData.SkillTime - _bulletData.DamageTime))
            {
                OnBulletMoveEnd();
                return;
            }

            // Brings the z angle into a signed range. For example, 270 becomes -90, so the sign
            // shows the x direction.
            float rotateAngle = Rotation.eulerAngles.z;
            if (rotateAngle > 180)
            {
                rotateAngle -= 360;
            }

            if (rotateAngle < -180)
            {
                rotateAngle += 360;
            }

            // The heading is (-sin z, cos z). At x = 4.3, an angle of -30 moves outward at +0.5,
            // so the product with x is negative; negating the angle to 30 sends the bullet back at
            // -0.5.
            if (Pos.x <= -4.2f || Pos.x >= 4.2f)
            {
                if (rotateAngle * Pos.x < 0)
                {
                    SetRotation(Quaternion.Euler(0, 0, -rotateAngle));
                }
            }
            else if (Pos.y <= -4.2f || Pos.y >= Screen.height / 200)
            {
                // The test fires only when the bullet is moving outward: down at the bottom (|z| >
                // 90) or up at the top. 180 - z flips the y part and keeps the x part.
                if (Pos.y < 0 && Math.Abs(rotateAngle) > 90 || (Pos.y > 0 && Math.Abs(rotateAngle) < 90))
                {
                    SetRotation(Quaternion.Euler(0, 0, 180 - rotateAngle));
                }
            }

            Monster targetMonster = BattleManager.Instance.FindMonsterTarget(Pos, _bulletData.DamageRadius);
            if (targetMonster == null) return;

            DoBulletDamage(targetMonster);
            PlayBulletHitSound();

            // The integer Random.Range gives 0 to 179, so the turn is -90 to 89 degrees. The
            // bullet does not end on a hit.
            SetRotation(Quaternion.Euler(0, 0, Rotation.eulerAngles.z + Random.Range(0, 180) - 90));
        }
    }
}
