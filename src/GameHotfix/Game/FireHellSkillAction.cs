/*
 * Circular area skill that damages every monster within DamageRadius of its target position on its
 * own repeating timer, with a scene effect twice EffectRadius across. OnStart disables the base
 * damage timing and starts that timer with a zero delay, so damage begins at once. A
 * battleRoundChange event ends the skill, and OnSkillAction stops the timer and disposes the
 * effect.
 */
using GameHotfix.Framework;
using GameInit.Framework;

namespace GameHotfix.Game
{
    public class FireHellSkillAction : SkillActionBase
    {
        private Effect _skillEffect;
        
        private uint _checkMonsterTimerKey;
        
        public FireHellSkillAction(SkillData data) : base(data)
        {
        }

        
        protected override void AddSkillEffect()
        {
            _skillEffect?.Dispose();
            _skillEffect = Effect.CreateSceneEffect(_skillData.SkillEffect, _targetPos, _skillData.EffectRadius*2, _skillData.EffectRadius*2);
        }

        protected override void OnStart()
        {
            base.OnStart();
            _isCheckDamageTime = false;
            // DamageTime is in seconds and the timer takes milliseconds, so 1.2 gives a tick every
            // 1200 ms.
            var damageTimerInterval = (int) (_skillData.DamageTime * 1000f);
            _checkMonsterTimerKey = FrameTimerHeap.AddTimer(0, damageTimerInterval, OnDamageTrigger);
            PlaySkillSound();
        }

        protected override void AddEvent()
        {
            base.AddEvent();
            // The listener added here is removed in RemoveEvent, which must use the same event
            // name and handler.
            DataModelBase<BattleModel>.Instance.AddEventListener("battleRoundChange", OnRoundChange);
        }
        
        protected override void RemoveEvent()
        {
            base.RemoveEvent();
            DataModelBase<BattleModel>.Instance.RemoveEventListener("battleRoundChange", OnRoundChange);
        }

        private void OnRoundChange(BaseEvent evt)
        {
            SkillActionEnd();
        }
        
        
        private void RemoveCheckMonsterTimer()
        {
            if(_checkMonsterTimerKey == 0) return;
            FrameTimerHeap.DelTimer(_checkMonsterTimerKey);
            _checkMonsterTimerKey = 0;
        }

        protected override void OnDamageTrigger()
        {
            var monsters =  Singleton<BattleManager>.Instance.FindMonstersByCircle(_targetPos, _skillData.DamageRadius);
            if(monsters == null) return;
            foreach (var monster in monsters)
            {
                DoSkillDamage(monster);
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
