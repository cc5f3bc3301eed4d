/*
 * Spawns BulletCount bullets in a fan around the line from attacker to target, passing each a
 * point BulletRange from the attacker.
 */
using UnityEngine;

namespace GameHotfix.Game
{
    public class SectorBulletSkillAction : BulletSkillActionBase
    {
        public SectorBulletSkillAction(SkillData data) : base(data) { }

        protected override void OnCreateBullet()
        {
            var pos = Vector3.zero;
            var angle = 10f;
            var signal = 1f;
            var step = 1f;

            var dir = (_targetPos - _attacker.Pos).normalized;

            for (var i = 0; i < _skillData.BulletCount; i++)
            {
                signal = signal * -1;
                // Angles alternate sides and widen every second bullet: i = 0, 1, 2, 3, 4 give 0,
                // +10, -10, +20 and -20 degrees.
                step = Mathf.Ceil(i / 2f);
                angle = 10f * signal * step;
                var rotation = Quaternion.Euler(0, 0, angle);
                pos = _attacker.Pos + rotation * dir * _skillData.BulletRange;

                AddBullet(pos);
            }

            RemoveBulletInterval();
        }
    }
}
