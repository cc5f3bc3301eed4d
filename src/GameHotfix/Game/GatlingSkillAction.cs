/*
 * Fires one bullet per damage trigger from the attacker toward its current target. A looping sound
 * is started in OnStart and stopped by its ID in OnSkillAction. The empty PlaySkillSound plays
 * nothing from that path.
 */
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class GatlingSkillAction : SkillActionBase
    {
        private long _soundId;
        
        private Vector3 _direction;

        public GatlingSkillAction(SkillData data) : base(data)
        {
        }

        protected override void PlaySkillSound()
        {
            
        }

        protected override void OnStart()
        {
            base.OnStart();
            _soundId = Singleton<SoundManager>.Instance.PlaySound(_skillData.SkillAudio, true);
        }

        protected override void OnSkillAction()
        {
            base.OnSkillAction();
            
            Singleton<SoundManager>.Instance.StopSound(_soundId);
        }
        

        protected override void OnDamageTrigger()
        {
            if (_attacker == null || _attacker.IsDeath || _skillData == null)
            {
                return;
            }

            // Without a live target this bullet goes straight up, and a new target is searched for
            // later triggers.
            _direction = Vector3.up;
            if(_attacker.BehaviorData.TargetFighter != null && !_attacker.BehaviorData.TargetFighter.IsDeath)
            {
                _direction = (_attacker.BehaviorData.TargetFighter.Pos - _attacker.Pos).normalized;
            }
            else
            {
                _attacker.SearchAttackTarget();
            }
            
            
                    // Aims BulletRange units along the direction: a range of 10 toward a target
                    // directly right gives the attacker's position plus (10, 0, 0).
                    _targetPos = _attacker.Pos + _direction * _skillData.BulletRange;
            DataModelBase<BattleModel>.Instance.AddBullet(_skillData.ID, _attackId, _attacker.Pos, _targetPos);
        }
    }
}
