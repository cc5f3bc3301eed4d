/*
 * Looping skill that strikes up to BulletCount monsters per trigger. Each monster is picked by the
 * battle's target search, gets the skill effect added and takes skill damage. Triggers are limited
 * per wave: wave index 0 gets none, and each later wave gets RoundTriggerTimes of them. The cast
 * sound is muted when a trigger is skipped.
 */
using System.Collections.Generic;
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public class LightingSkillAction : SkillActionBase
    {
        private int _currentRound;
        private int _currentTimes;
        private List<Effect> _skillEffect = new List<Effect>();

        public LightingSkillAction(SkillData data) : base(data)
        {
            _isLoop = true;
        }

        /// <summary>
        /// Empty, so the cast sound plays only through the explicit base call when a strike
        /// happens.
        /// </summary>
        protected override void PlayCastSound()
        {
            
        }

        protected override void OnDamageTrigger()
        {
            var round = Singleton<MonsterCreatorMgr>.Instance.GetCurrentRound();
            if (round == 0)
            {
                _maskSkillAudio = true;
                return;
            }
            // The first trigger of a new wave counts as 1. With RoundTriggerTimes 3, triggers one
            // to three strike and the rest in that wave are skipped.
            if (round != _currentRound)
            {
                _currentRound = round;
                _currentTimes = 1;
            }
            else
            {
                if (_currentTimes >= _skillData.RoundTriggerTimes)
                {
                    _maskSkillAudio = true;
                    return;
                }
                _currentTimes++;
                
            }
            _maskSkillAudio = false;
            base.PlayCastSound();
            for (int i = 0; i < _skillData.BulletCount; i++)
            {
            var target = Singleton<BattleManager>.Instance.FindMonsterTarget();
            // No target ends the remaining strikes of this trigger.
            if(target == null)
            {
                return;
            }
            target.AddEffect(_skillData.SkillEffect, default, 1f, 1f);
            DoSkillDamage(target);
            }
        }

        protected override void OnSkillAction()
        {
            foreach (var effect in _skillEffect)
            {
                effect.Dispose();
            }
            _skillEffect.Clear();
            base.OnSkillAction();
        }

        protected override void OnDispose()
        {
            foreach (var effect in _skillEffect)
            {
                effect.Dispose();
            }
            _skillEffect.Clear();
            base.OnDispose();
        }
    }
}
