/*
 * Looping skill that drops one strike per trigger on the monster chosen by the battle's target
 * search. A scene effect appears at that monster's position, and every monster within DamageRadius
 * takes skill damage. Triggers follow a per-wave limit: none on wave index 0, then
 * RoundTriggerTimes per wave, with the cast sound muted on skipped triggers. Effects pile up in
 * _skillEffect until OnSkillAction or OnDispose disposes them all.
 */
using System.Collections.Generic;
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class MeteorSkillAction : SkillActionBase
    {
        private int _currentRound;
        private int _currentTimes;
        private List<Effect> _skillEffect = new List<Effect>();

        public MeteorSkillAction(SkillData data) : base(data)
        {
            _isLoop = true;
        }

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
            // A new wave resets the count to 1, so RoundTriggerTimes 2 allows two strikes per
            // wave.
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
            var target = Singleton<BattleManager>.Instance.FindMonsterTarget();
            if(target == null)
            {
                return;
            }
            // The cast sound plays only after a target is found, so a trigger with no monster
            // stays silent.
            base.PlayCastSound();
            var skillPos = target.Pos;
            var skillEffect = Effect.CreateSceneEffect(_skillData.SkillEffect, skillPos, _skillData.EffectRadius*2, _skillData.EffectRadius*2);
            _skillEffect.Add(skillEffect);
            var monsters =  Singleton<BattleManager>.Instance.FindMonstersByCircle(skillPos, _skillData.DamageRadius);
            if(monsters == null) return;
            foreach (var monster in monsters)
            {
                DoSkillDamage(monster);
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
