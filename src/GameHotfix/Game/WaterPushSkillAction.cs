/*
 * Shows the skill effect at _targetPos. After BulletInterval, it adds two bullets of this skill,
 * one from x -5.4 and one from x 5.4 at the target's height, and passes _targetPos to both.
 */
using GameInit.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class WaterPushSkillAction : BulletSkillActionBase
    {
        private Effect _effect;
        private uint _timerKey;
        public WaterPushSkillAction(SkillData data) : base(data)
        {
        }

        protected override void OnCreateBullet()
        {
            _effect = Effect.CreateSceneEffect(_skillData.SkillEffect, _targetPos, _skillData.EffectWidth, _skillData.EffectHeight);

            // BulletInterval is in seconds and is converted to milliseconds before the cast
            // to uint; 1.5 gives 1500 ms.
            _timerKey = FrameTimerHeap.AddTimer((uint)(_skillData.BulletInterval*1000), 0, () =>
            {
                DataModelBase<BattleModel>.Instance.AddBullet(_skillData.ID, _attackId, new Vector3(-5.4f, _targetPos.y), _targetPos);
                DataModelBase<BattleModel>.Instance.AddBullet(_skillData.ID, _attackId, new Vector3(5.4f, _targetPos.y), _targetPos);
            });
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            _effect?.Dispose();
            // base.OnDispose has already nulled _skillData, and the timer callback reads
            // _skillData.ID, so the pending timer is removed here.
            FrameTimerHeap.DelTimer(_timerKey);
            _timerKey = 0;
        }
    }
}
