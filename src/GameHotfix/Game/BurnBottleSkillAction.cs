/*
 * Looping bullet skill whose every bullet aims at a random point: x anywhere from -4.2 to 4.2, and
 * y from -4.2 up to three units below the battle's attack top limit.
 */
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class BurnBottleSkillAction : BulletSkillActionBase
    {
        public BurnBottleSkillAction(SkillData data) : base(data)
        {
            _isLoop = true;
        }

        protected override void OnCreateBullet()
        {
            float yMin = -4.2f;
            var targetPos = new Vector3(Random.Range(-4.2f, 4.2f), 
                Random.Range(yMin, Singleton<BattleManager>.Instance.AttackTopLimit-3.0f), 0);
            AddBullet(targetPos);
        }
    }
}
