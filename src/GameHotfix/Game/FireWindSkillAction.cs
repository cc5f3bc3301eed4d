/*
 * Bullet skill whose bullets start at the fixed y of -4.3999996, directly below the target on x
 * and with its z, and fly to the target position.
 */
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class FireWindSkillAction : BulletSkillActionBase
    {
        public FireWindSkillAction(SkillData data) : base(data)
        {
        }

        protected override void OnCreateBullet()
        {
            var bornPos = new Vector3(_targetPos.x, -4.3999996f, _targetPos.z);
            DataModelBase<BattleModel>.Instance.AddBullet(_skillData.ID, _attackId, bornPos, _targetPos);
            
        }
    }
}
