/*
 * Bullet skill whose bullets start straight below the origin, at a distance given by the screen
 * ratio, and fly to the target position.
 */
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class PhoenixSkillAction : BulletSkillActionBase
    {
        public PhoenixSkillAction(SkillData data) : base(data)
        {
        }

        protected override void OnCreateBullet()
        {
            DataModelBase<BattleModel>.Instance.AddBullet(_skillData.ID, _attackId, Vector3.down*Utils.GetScreenRatio(), _targetPos);
            
        }
    }
}
