/*
 * Area skill that damages monsters on its own repeating timer for as long as the skill action
 * lasts. OnStart turns off the base damage timing and starts a timer ticking every DamageTime
 * seconds. Each tick damages the monsters inside a rectangle or circle at the target position, and
 * circle hits get an offset toward the centre. OnSkillAction stops the timer and disposes the
 * scene effect before the base class runs.
 */
using System.Collections.Generic;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class DevouringSkillAction : SkillActionBase
    {
        private Effect _skillEffect;
        
        private uint _checkMonsterTimerKey;
        
        public DevouringSkillAction(SkillData data) : base(data)
        {
        }

        
        protected override void AddSkillEffect()
        {
            _skillEffect?.Dispose();
            // Type 2 uses the effect's width and height. Types 1 and 3 use a square whose side is
            // twice EffectRadius. Any other type gets no effect.
            switch (_skillData.BulletDamageType)
            {
                case 2: //矩形
                    _skillEffect = Effect.CreateSceneEffect(_skillData.SkillEffect, _targetPos, _skillData.EffectWidth, _skillData.EffectHeight);
                    break;
                case 1:
                case 3: //圆形
                    _skillEffect = Effect.CreateSceneEffect(_skillData.SkillEffect, _targetPos, _skillData.EffectRadius*2, _skillData.EffectRadius*2);
                    break;
            }
        }

        protected override void OnStart()
        {
            base.OnStart();
            _isCheckDamageTime = false;
            var damageTimerInterval = (int) (_skillData.DamageTime * 1000f);
            // The zero delay makes the first damage tick run at once; a DamageTime of 0.5 gives a
            // tick every 500 ms.
            _checkMonsterTimerKey = FrameTimerHeap.AddTimer(0, damageTimerInterval, OnDamageTrigger);
            PlaySkillSound();
        }
        

        private void RemoveCheckMonsterTimer()
        {
            if(_checkMonsterTimerKey == 0) return;
            FrameTimerHeap.DelTimer(_checkMonsterTimerKey);
            _checkMonsterTimerKey = 0;
        }

        protected override void OnDamageTrigger()
        {
            List<Monster> monsters = null;
            // Type 1 has no case here, so it deals no damage through this method.
            switch (_skillData.BulletDamageType)
            {
                case 2: //矩形
                    monsters =  Singleton<BattleManager>.Instance.FindMonstersByRect(Quaternion.Euler(Vector3.zero), _targetPos, _skillData.DamageWidth, _skillData.DamageHeight);
                    break;
                case 3: //圆形
                    monsters =  Singleton<BattleManager>.Instance.FindMonstersByCircle(_targetPos, _skillData.DamageRadius);
                    break;
            }
            if(monsters == null) return;
            foreach (var monster in monsters)
            {
                DoSkillDamage(monster);
            }
        }

        protected override void SetHitBack(FighterUnit target, SkillData skillData)
        {

            switch (_skillData.BulletDamageType)
            {
                case 2: //矩形
                    base.SetHitBack(target, skillData);
                    break;
                case 3: //圆形
                    if (target.IsDeath) return;
                    var distance = Vector3MathUtils.GetDistance2D(_targetPos, target.Pos);
                    // Within 0.1 units of the centre no hit back is set.
                    if (distance > 0.1f)
                    {
                        // The ratio caps the offset at the distance itself. HitBackLen 1 at
                        // distance 4 gives 0.25, an offset of 1 unit. At distance 0.5 the ratio of
                        // 2 is clamped to 1, an offset reaching the centre.
                        var ratioHitBack = _skillData.HitBackLen  / distance;
                        if (ratioHitBack > 1)
                        {
                            ratioHitBack = 1.0f;
                        }

                        // The vector points from the monster to the skill centre, and z is dropped
                        // from the offset.
                        var normalTargetMonsterPos = _targetPos - target.Pos;
                        var hitBackPos = new Vector3(normalTargetMonsterPos.x, normalTargetMonsterPos.y, 0) * ratioHitBack;
                        
                        target.BehaviorData.SetHitBack(true, hitBackPos.x , hitBackPos.y);
                    }
                    break;
            }
        }

        protected override void OnSkillAction()
        {
            RemoveCheckMonsterTimer();
            _skillEffect?.Dispose();
            _skillEffect = null;
            base.OnSkillAction();
        }
    }
}
